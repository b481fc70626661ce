/*
 * Abstract base for a board region: a set of tile entries (tile key plus meeple slot) together
 * with the meeples placed on it, its attribute flags and its closure and score state. Subclasses
 * supply free positions, closure tests and scoring, and this class builds ownership, rewards, deep
 * copies, score effects and AI estimates on top of them. Ownership weighs each player's meeples in
 * a shared per-player buffer and reuses one owner list across calls. The constructor does not
 * create the tile and meeple lists, so ResetRegion must run before anything touches them. Closing
 * goes from CheckCloseRegion through the CloseRegion hook, then to a parent region or the
 * OnRegionClosed event.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Eppy;
using SBP;
using UnityEngine;

public abstract class Region
{
    /// <summary>
    /// Returns true as soon as any free position of this region matches a dead tile by x and y
    /// coordinates. Positions are compared by coordinates rather than by equality. An empty free
    /// list or an empty dead list gives false.
    /// </summary>
    public bool IsBlockedByDeadTile(Board aBoard, List<BoardPosition> aDeadTileList)
    {
        var freePositions = GetFreePositions();

        foreach (var tPosition in freePositions)
        {
            if (aDeadTileList.Find((tDeadTile) => { return tDeadTile.x == tPosition.x && tDeadTile.y == tPosition.y; })!=null)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Default points per tile when the region closes; subclasses may override it.
    /// </summary>
    public virtual float PointByTileOnClose()
    {
        return 1;
    }

    /// <summary>
    /// Static event shared by every region instance, fired from RaiseOnTileAddedToRegion with the
    /// region and the tile key each time AddTileToRegion adds a new entry.
    /// </summary>
    public static Action<Region, int> OnTileAddedToRegion;

    public List<MeepleData> _Meeples { get; protected set; }
    /// <summary>
    /// One entry per tile and meeple slot pair, so a single tile can appear more than once;
    /// GetNbTiles counts distinct tile keys for that reason.
    /// </summary>
    public List<TileRegionData> _TileRegionData { get; protected set; }

    public EMeepleSlotType m_RegionMeepleSlotType;

    public System.Action<Region> OnRegionClosed;
    public bool PointsHaveBeenDistributed;

    public MaskFlag RegionAttributes;
    public ERegion RegionType;
    public bool IsAlreadyAttacked;
    protected int _GUID;
    bool _IsDeepCopy = false;
    protected bool m_ForceToClose;
    protected RegionReward m_HighestRewards;
    protected float m_AttackScore;
    /// <summary>
    /// Guard flag set before the close logic runs, so CheckCloseRegion runs
    /// Internal_CheckCloseRegion only once per closure.
    /// </summary>
    public bool mRegionAlreadyClosed = false;
    public List<AttackData> AttackedRegion = new List<AttackData>();
    public List<AttackSlotData> PossibleAttackData = new List<AttackSlotData>();
    public List<AttackAnchor> AllCurrentAttackAnchor = new List<AttackAnchor>();
    /// <summary>
    /// Filled by UpdateOpenEdgePos: maps each region tile position to the free region positions
    /// adjacent to it.
    /// </summary>
    public Dictionary<BoardPosition, List<BoardPosition>> AllFreePosByOpenPos = new Dictionary<BoardPosition, List<BoardPosition>>();

    /// <summary>
    /// Creates only the reward holder and the attribute mask; the tile and meeple lists stay null
    /// until ResetRegion.
    /// </summary>
    public Region()
    {
        m_HighestRewards = new RegionReward();
        RegionAttributes = new MaskFlag();
    }

    #region DeepCopy

    public const int POINTS_GAINED_FAIRY_CLOSE_FEATURE = 3;

    public bool IsDeepCopy
    {
        get { return _IsDeepCopy; }
        set
        {
            if (_IsDeepCopy != value)
                _IsDeepCopy = value;
        }
    }


    [SerializeField]
    private Board m_Board;
    /// <summary>
    /// The setter logs an error when given null, if region debug logging is enabled, and then
    /// stores the value anyway.
    /// </summary>
    public Board Board
    {
        get
        {
            return m_Board;
        }
        set
        {
            if (value == null && ApplicationManager.useDebugLog && MonoSingleton<ApplicationManager>.Instance.Configuration.UseDebugLogRegion)
                Debug.LogError("Region :: set Board is null");

            m_Board = value;
        }
    }

    public int GUID
    {
        get { return _GUID; }
    }

    /// <summary>
    /// Compares exact runtime types, so a subclass of aType does not match; both regions must be
    /// non-null.
    /// </summary>
    public static bool IsBothOfType(Region aRegion1, Region aRegion2, Type aType)
    {
        return aRegion1.GetType() == aType && aRegion2.GetType() == aType;
    }

    public static void RaiseOnTileAddedToRegion(Region aRegion, int aTileDataKey)
    {
        if (OnTileAddedToRegion != null)
            OnTileAddedToRegion(aRegion, aTileDataKey);
    }

    /// <summary>
    /// Shows or hides the region viewer on each entry's meeple slot. Owners are recomputed for
    /// every entry, because GetRegionOwners rebuilds its shared list on each call.
    /// </summary>
    public void ActivateRegionViewer(bool aActivate, bool aForceRefresh = false)
    {
        for (int i = 0; i < _TileRegionData.Count; i++)
        {
            if (aActivate)
                _TileRegionData[i].m_MeepleSlot.ActivateRegionViewer(GetRegionOwners(), aForceRefresh);
            else
                _TileRegionData[i].m_MeepleSlot.DeactivateRegionViewer(aForceRefresh);
        }
    }

    protected virtual void Add_TileRegionData(TileRegionData aTileRegionData)
    {
        _TileRegionData.Add(aTileRegionData);
    }

    /// <summary>
    /// Routes each item through the virtual Add_TileRegionData, so subclass overrides also apply to
    /// bulk adds and to deep copies.
    /// </summary>
    protected virtual void AddRange_TileRegionData(List<TileRegionData> aTileRegionDataList)
    {
        for (int i = 0; i < aTileRegionDataList.Count; i++)
        {
            Add_TileRegionData(aTileRegionDataList[i]);
        }
    }

    protected virtual void Remove_TileRegionData(TileRegionData aTileRegionData)
    {
        _TileRegionData.Remove(aTileRegionData);
    }

    protected virtual void RemoveAt_TileRegionData(int aIndex)
    {
        _TileRegionData.RemoveAt(aIndex);
    }

    /// <summary>
    /// Clears meeples, closure flags, cached owners and the distribution flag, but keeps tiles,
    /// GUID, attributes and previous owner scores; ResetRegion is the full reset.
    /// </summary>
    public virtual void PartialReset()
    {
        _Meeples.Clear();
        m_ForceToClose = false;
        mRegionAlreadyClosed = false;
        m_RegionOwners.Clear();
        PointsHaveBeenDistributed = false;
    }

    public void AddMeeplesToRegion(List<MeepleData> aMeeplesToAdd)
    {
        for (int i = 0; i < aMeeplesToAdd.Count; i++)
        {
            AddMeepleToRegion(aMeeplesToAdd[i]);
        }
    }

    /// <summary>
    /// Duplicate adds are ignored, with an error logged when region debug logging is on, so a
    /// meeple appears at most once in _Meeples.
    /// </summary>
    public virtual void AddMeepleToRegion(MeepleData aMeepleToAddToRegion)
    {
        if (_Meeples.Contains(aMeepleToAddToRegion))
        {
            if (ApplicationManager.useDebugLog && MonoSingleton<ApplicationManager>.Instance.Configuration.UseDebugLogRegion)
                Debug.LogError("!!! Meeple already added to this region, this should never happen !!!");
            return;
        }

        _Meeples.Add(aMeepleToAddToRegion);
    }

    /// <summary>
    /// The enum value is cast to its int and set as a bit in RegionAttributes; adding the same
    /// attribute again leaves the mask unchanged.
    /// </summary>
    public virtual void AddRegionAttribute(ETileAttribute aAttributeToAdd)
    {
        int tAttribute = (int)aAttributeToAdd;

        if (!RegionAttributes.HasFlag(tAttribute))
        {
            RegionAttributes.AddFlag(tAttribute);
        }
    }

    public void AddRegionAttributes(List<ETileAttribute> aAttributesToAdd)
    {
        int count = aAttributesToAdd.Count;
        for (int i = 0; i < count; i++)
        {
            AddRegionAttribute(aAttributesToAdd[i]);
        }
    }

    /// <summary>
    /// Passes a null meeple slot, so the duplicate check matches on tile key alone and a tile
    /// already present in any slot is skipped.
    /// </summary>
    public void AddTileListToRegion(List<TileData> aTileListToAddToRegion)
    {
        int count = aTileListToAddToRegion.Count;
        for (int i = 0; i < count; i++)
        {
            AddTileToRegion(aTileListToAddToRegion[i].m_Key, null);
        }
    }

    /// <summary>
    /// Skips tiles already present for this key and slot (see GetTileRegionIndex), so the static
    /// tile-added event fires only for real additions.
    /// </summary>
    public virtual void AddTileToRegion(int aTileDataKeyToAddToRegion, MeepleSlot aMeepleSlot)
    {
        if (TileRegionExist(aTileDataKeyToAddToRegion, aMeepleSlot))
            return;

        Add_TileRegionData(new TileRegionData(aTileDataKeyToAddToRegion, aMeepleSlot));
        RaiseOnTileAddedToRegion(this, aTileDataKeyToAddToRegion);
    }

    /// <summary>
    /// Works in two steps. On the main game thread, a region flagged as closed that no longer
    /// reports closed has its flag cleared. After that, a region that reports closed and is not yet
    /// flagged runs the close sequence once.
    /// </summary>
    public void CheckCloseRegion()
    {
        if (!IsRegionClosed() && mRegionAlreadyClosed && MonoSingleton<GameManager>.Instance.Game.IsMainThread)
        {
            if (ApplicationManager.useDebugLog && MonoSingleton<ApplicationManager>.Instance.Configuration.UseDebugLogRegion)
                Debug.LogError("DEBUG ROBIN_CASTLE_BUG Region::CheckCloseRegion REGION SHOULD NOT BE ALREADY CLOSED, this patch avoids problems later in the game" + GUID);

            mRegionAlreadyClosed = false;
        }

        if (IsRegionClosed() && !mRegionAlreadyClosed)
            Internal_CheckCloseRegion();
    }

    /// <summary>
    /// The flag is set before CloseRegion, so any CheckCloseRegion reached during the close,
    /// including through a parent, sees this region as already closed. A mergeable region with a
    /// parent hands the check to the parent and drops its own OnRegionClosed subscribers without
    /// raising them. Only regions without a parent raise the event.
    /// </summary>
    protected void Internal_CheckCloseRegion()
    {
        UpdateRegionAlreadyClosed(true);

        CloseRegion();

        if (this is MergeableRegion && ((MergeableRegion)this).ParentRegion != null)
        {
            ((MergeableRegion)this).ParentRegion.CheckCloseRegion();
            OnRegionClosed = null;
            return;
        }

        RaiseOnRegionClosed();
    }

    /// <summary>
    /// Builds a simulation copy on another board. The subclass creates the instance, and its lists
    /// must already exist. Tile entries and meeples are added as the same objects, with GUID, type,
    /// attributes, closure state and previous owner scores carried over. Attack data goes into a
    /// new list. Score caches, attack anchors and open-edge maps are not copied, and the copy is
    /// marked as a deep copy.
    /// </summary>
    public Region CreateDeepCopy(Board aBoard)
    {
        Region newRegion = CreateRegionCopy(aBoard);

        newRegion.AddRange_TileRegionData(_TileRegionData);
        newRegion._Meeples.AddRange(_Meeples);
        newRegion._GUID = GUID;
        newRegion.m_Board = aBoard;
        newRegion.RegionType = RegionType;

        newRegion.PointsHaveBeenDistributed = PointsHaveBeenDistributed;
        newRegion.RegionAttributes.FlagValue = RegionAttributes.FlagValue;
        newRegion.m_ForceToClose = m_ForceToClose;
        newRegion.IsDeepCopy = true;
        // Uses the private setter, so the copy keeps the original's closed flag and will not run
        // its close sequence again.
        newRegion.UpdateRegionAlreadyClosed(mRegionAlreadyClosed);
        newRegion.AttackedRegion = new List<AttackData>(AttackedRegion);
        newRegion.m_PreviousOwnersScore = new Dictionary<CarcPlayer, float>(m_PreviousOwnersScore);
        return newRegion;
    }
    
    /// <summary>
    /// Hides the scene objects of every meeple, or only of aOwner's meeples when an owner is given.
    /// Meeples without a scene object are skipped, and the meeple list itself is left unchanged.
    /// </summary>
    public void DisapearAllMeeples(CarcPlayer aOwner = null)
    {
        for (int i =0; i < _Meeples.Count; i++)
        {
            if (aOwner != null && aOwner != _Meeples[i].Owner)
                continue;

            if (_Meeples[i].MeepleObject != null)
            {
                _Meeples[i].MeepleObject.gameObject.SetActive(false);
            }
        }
    }
    public abstract Region CreateRegionCopy(Board aBoard);
    #endregion //DeepCopy

    #region COMPUTE SCORE

    /// <summary>
    /// Accumulated on-board score per player that owned this region at a forced close; read by
    /// GetPreviouslyOwnedRegionScoreOnboard and WasPlayerPreviouslyOwner.
    /// </summary>
    protected Dictionary<CarcPlayer, float> m_PreviousOwnersScore = new Dictionary<CarcPlayer, float>(); // Score on board for PlayerID
    /// <summary>
    /// -1 means not compiled yet; ResetScores restores that value, and CompilePointsOnBoard in
    /// subclasses is expected to fill it.
    /// </summary>
    protected float m_ScoreOnBoard = -1;
    protected float m_PotentielScore = -1;
    public Dictionary<CarcPlayer, float> m_AttackPotentielScore = new Dictionary<CarcPlayer, float>();

    public float PotentielScore
    {
        get
        {
            return m_PotentielScore;
        }
    }

    /// <summary>
    /// Returns the points of this region won by the player (in case he lost the monastery next to that region)
    /// </summary>
    public virtual float GetPreviouslyOwnedRegionScoreOnboard(CarcPlayer player)
    {
        // Returns 0 for players with no entry, that is, players who did not own the region at a
        // forced close.
        return m_PreviousOwnersScore.ContainsKey(player) ? m_PreviousOwnersScore[player] : 0;
    }

    public float ScoreOnboard
    {
        get
        {
            return m_ScoreOnBoard;
        }
    }

    public abstract void CompilePotentielPointsOnBoard();

    public abstract void CompilePointsOnBoard(bool forceCompile = false);

    /// <summary>
    /// Does nothing if the region is already closed. Otherwise it sets the force flag, runs the
    /// close sequence and adds the current m_ScoreOnBoard to each current owner's entry. That value
    /// is -1 if scores were reset and not recompiled since. Tied owners each receive the full
    /// amount.
    /// </summary>
    public virtual void ForceCloseRegion()
    {
        if (mRegionAlreadyClosed)
            return;

        m_ForceToClose = true;
        Internal_CheckCloseRegion();

        List<CarcPlayer> owners = GetRegionOwners();
        if (owners.Count > 0)
        {
            //Game on end, compile potential score, store score on Board to the player (if regions are still not closed)
            foreach (CarcPlayer owner in owners)
            {
                if (!m_PreviousOwnersScore.ContainsKey(owner))
                {
                    m_PreviousOwnersScore.Add(owner, m_ScoreOnBoard);
                }
                else
                {
                    m_PreviousOwnersScore[owner] += m_ScoreOnBoard;
                }
            }
        }
    }

    public abstract RegionReward EvaluateRegionRewards(bool aEndOfGame);
    public abstract int GetRegionScore(bool aEndOfGame);

    #endregion

    /// <summary>
    /// The base region matches only its own GUID; the virtual lets subclasses match other GUIDs
    /// too.
    /// </summary>
    public virtual bool ContainsGUIDS(int guid)
    {
        return GUID == guid;
    }

    /// <summary>
    /// Takes the bounding box of the tile instances on the X and Z axes and finds its centre. It
    /// then returns the position of the tile nearest to that centre, so the result always sits on a
    /// tile. For example, tiles at x 0 and 4 with z 0 give a centre of (2,0,0), and the nearer tile
    /// wins. With no tile instances, the sentinel box gives the origin.
    /// </summary>
    public Vector3 GetMiddle()
    {
        // Starting bounds of 10000 and -10000 are replaced by the first tile, so positions are
        // assumed to lie inside that range.
        Vector2 topLeft = Vector2.one * 10000;
        Vector2 bottomRight = Vector2.one * -10000;

        foreach (TileRegionData tr in _TileRegionData)
        {
            Tile t = MonoSingleton<TileManager>.Instance.GetTileInstance(tr.m_TileDataKey);

            if (t == null)
                continue;

            if (t.transform.position.x < topLeft.x)
                topLeft.x = t.transform.position.x;

            if (t.transform.position.z < topLeft.y)
                topLeft.y = t.transform.position.z;

            if (t.transform.position.x > bottomRight.x)
                bottomRight.x = t.transform.position.x;

            if (t.transform.position.z > bottomRight.y)
                bottomRight.y = t.transform.position.z;
        }

        Vector3 middlePosition = new Vector3((topLeft.x + bottomRight.x) / 2, 0, (topLeft.y + bottomRight.y) / 2);

        float closestDistance = 99999;
        Vector3 closestPosition = middlePosition;

        foreach (TileRegionData tr in _TileRegionData)
        {
            Tile t = MonoSingleton<TileManager>.Instance.GetTileInstance(tr.m_TileDataKey);

            if (t == null)
                continue;

            float distance = Vector3.Distance(middlePosition, t.transform.position);

            if (distance < closestDistance)
            {
                closestDistance = distance;
                closestPosition = t.transform.position;
            }
        }
        return closestPosition;
    }
    /// <summary>
    /// Counts aPlayer's meeples by LocalPlayerID, limited to one meeple type unless None is passed.
    /// Every meeple must have a non-null Owner here.
    /// </summary>
    public int GetNumberMeeplesInRegion(NordadexPlayer aPlayer, EMeepleType aMeepleType = EMeepleType.None)
    {
        int meeples = 0;
        foreach (MeepleData m in _Meeples)
        {
            if (m.Owner.LocalPlayerID == aPlayer.LocalPlayerID)
            {
                if (aMeepleType == EMeepleType.None || aMeepleType == m.MeepleType)
                {
                    meeples++;
                }
            }
        }
        return meeples;
    }
    /// <summary>
    /// Returns the centre of the bounding box of the meeple slot positions on the X and Z axes,
    /// limited to aOwner's meeples if one is given, without snapping to a slot. With no matching
    /// meeple, the sentinel bounds cancel out and the origin is returned.
    /// </summary>
    public Vector3 GetRegionMiddleMeeple(CarcPlayer aOwner = null)
    {
        Vector2 topLeft = Vector2.one * 10000;
        Vector2 bottomRight = Vector2.one * -10000;

        foreach (MeepleData m in _Meeples)
        {
            if (aOwner != null && aOwner != m.Owner)
                continue;

            if (m.MeepleSlot.transform.position.x < topLeft.x)
                topLeft.x = m.MeepleSlot.transform.position.x;

            if (m.MeepleSlot.transform.position.z < topLeft.y)
                topLeft.y = m.MeepleSlot.transform.position.z;

            if (m.MeepleSlot.transform.position.x > bottomRight.x)
                bottomRight.x = m.MeepleSlot.transform.position.x;

            if (m.MeepleSlot.transform.position.z > bottomRight.y)
                bottomRight.y = m.MeepleSlot.transform.position.z;
        }

        return new Vector3((topLeft.x + bottomRight.x) / 2, 0, (topLeft.y + bottomRight.y) / 2);
    }
    
    public abstract bool IsOccupied();
    public abstract bool IsRegionClosed();

    /// <summary>
    /// Used in MonoSingleton<BoardScorer>.Instance.OnSimulRequestedTile, to simulate if the player wins points by placing this tile
    /// </summary>
    public bool WasPlayerPreviouslyOwner(CarcPlayer aPlayer)
    {
        return m_PreviousOwnersScore.ContainsKey(aPlayer);
    }

    /// <summary>
    /// Note, used in MonoSingleton<BoardScorer>.Instance.OnSimulRequestedTile, to simulate if the player wins points by placing this tile
    /// </summary>
    public bool IsPlayerOwnerOfRegion(CarcPlayer aPlayer)
    {
        int nbMeeple = _Meeples.Count;
        if (nbMeeple == 0)
            return false;

        // Reuses the shared 7-slot buffer indexed by LocalPlayerID, so each player id must be in
        // the range 0 to 6. The buffer is zeroed first because other methods leave totals in it.
        int nbPlayer = m_RegionOwnersCache.Length;
        for (int j = 0; j < nbPlayer; j++)
        {
            m_RegionOwnersCache[j] = 0;
        }

        bool playerIsOwner = false;
        float playerScore = 0;

        MeepleData Meeple;
        for (int j = 0; j < nbMeeple; j++)
        {
            float score = 0;

            Meeple = _Meeples[j];
            switch (Meeple.MeepleType)
            {
                case EMeepleType.Follower:
                case EMeepleType.Abbot:
                    score = 1;
                    break;
                case EMeepleType.BigFollower:
                    score = 2;
                    break;
            }

            if (score > 0)
            {
                m_RegionOwnersCache[Meeple.Owner.LocalPlayerID] += score;

                if (Meeple.Owner == aPlayer)
                {
                    playerScore += score;
                    playerIsOwner = true;
                }
            }
        }

        if (!playerIsOwner)
            return false;

        float bestScore = 0;
        for(int j = 0; j < nbPlayer; j++)
        {
            if(m_RegionOwnersCache[j] > bestScore)
            {
                bestScore = m_RegionOwnersCache[j];
            }
        }

        return playerScore == bestScore && playerScore > 0;
    }
    
    /// <summary>
    /// One list instance is returned by every GetRegionOwners call and cleared by
    /// GetOwnershipPoints, so callers must copy it if they need it across later calls.
    /// </summary>
    List<CarcPlayer> m_RegionOwners = new List<CarcPlayer>(); // compute in optimization to avoid memory allocation (iPhone SE crash)
    /// <summary>
    /// Per-player weight totals indexed by LocalPlayerID (0 to 6); shared scratch space for all the
    /// ownership methods.
    /// </summary>
    float[] m_RegionOwnersCache = new float[7]; //bestScore of the region for each 

    /// <summary>
    /// Returns the points of the mini meeples on this region based on who is the region owner
    /// </summary>
    public virtual float GetOwnershipPoints()
    {
        m_RegionOwners.Clear();

        if (_Meeples.Count == 0)
            return 0;

        for(int i =0; i < m_RegionOwnersCache.Length; i++)
        {
            m_RegionOwnersCache[i] = 0;
        }

        float score = 0;
        float bestScore = -1;

        // The maximum is tracked while totals grow, which gives the same result as a final scan
        // because totals only increase.
        for (int j = 0; j < _Meeples.Count; j++)
        {
            if(_Meeples[j].Owner == null)
            {
                continue;
            }

            switch(_Meeples[j].MeepleType)
            {
                case EMeepleType.Follower:
                case EMeepleType.Abbot:
                    score += 1;
                    break;
                case EMeepleType.BigFollower:
                    score += 2;
                    break;
            }

            m_RegionOwnersCache[_Meeples[j].Owner.LocalPlayerID] += score;
            score = 0;

            if (m_RegionOwnersCache[_Meeples[j].Owner.LocalPlayerID] > bestScore)
            {
                bestScore = m_RegionOwnersCache[_Meeples[j].Owner.LocalPlayerID];
            }
        }

        return bestScore;
    }
    /// <summary>
    /// Sums meeple weights per LocalPlayerID. Meeples of unweighted types still create an entry
    /// with 0. Unlike the CarcPlayer variant, every meeple must have a non-null Owner here.
    /// </summary>
    public Dictionary<int, float> GetMeeplesPoint()
    {
        Dictionary<int, float> aMeeplesPoint = new Dictionary<int, float>();

        for (int i = 0; i < _Meeples.Count; i++)
        {
            float meeplePoint = 0;
            switch (_Meeples[i].MeepleType)
            {
                case EMeepleType.Follower:
                case EMeepleType.Abbot:
                    meeplePoint += 1;
                    break;
                case EMeepleType.BigFollower:
                    meeplePoint += 2;
                    break;
            }

            if (aMeeplesPoint.ContainsKey(_Meeples[i].Owner.LocalPlayerID))
            {
                aMeeplesPoint[_Meeples[i].Owner.LocalPlayerID] += meeplePoint;

            }
            else
            {
                aMeeplesPoint.Add(_Meeples[i].Owner.LocalPlayerID, meeplePoint);
            }

            meeplePoint = 0;
        }

        return aMeeplesPoint;
    }
    /// <summary>
    /// Same weights as GetMeeplesPoint but keyed by player object, with ownerless meeples skipped.
    /// </summary>
    public Dictionary<CarcPlayer, int> GetMeeplesPointByCarcPlayer()
    {
        Dictionary<CarcPlayer, int> aMeeplesPoint = new Dictionary<CarcPlayer, int>();

        for (int i = 0; i < _Meeples.Count; i++)
        {
            if (_Meeples[i].Owner == null)
            {
                continue;
            }

            int meeplePoint = 0;
            switch (_Meeples[i].MeepleType)
            {
                case EMeepleType.Follower:
                case EMeepleType.Abbot:
                    meeplePoint += 1;
                    break;
                case EMeepleType.BigFollower:
                    meeplePoint += 2;
                    break;
            }

            if (aMeeplesPoint.ContainsKey(_Meeples[i].Owner))
            {
                aMeeplesPoint[_Meeples[i].Owner] += meeplePoint;

            }
            else
            {
                aMeeplesPoint.Add(_Meeples[i].Owner, meeplePoint);
            }

            meeplePoint = 0;
        }

        return aMeeplesPoint;
    }

    /// <summary>
    /// Fills the shared owner list with every player whose weight equals the top weight, resolving
    /// indexes through the game info. For example, totals [2,0,2] give players 0 and 2. When no
    /// meeple has weight, such as only Builders, the list stays empty.
    /// </summary>
    public List<CarcPlayer> GetRegionOwners()
    {
        m_RegionOwners.Clear();

        if (_Meeples.Count == 0)
            return m_RegionOwners;

        for (int i = 0; i < m_RegionOwnersCache.Length; i++)
        {
            m_RegionOwnersCache[i] = 0;
        }

        for (int j = 0; j < _Meeples.Count; j++)
        {
            float score = 0;
            switch (_Meeples[j].MeepleType)
            {
                case EMeepleType.Follower:
                case EMeepleType.Abbot:
                    score += 1;
                    break;
                case EMeepleType.BigFollower:
                    score += 2;
                    break;
            }

            if (score > 0)
            {
                m_RegionOwnersCache[_Meeples[j].Owner.LocalPlayerID] += score;
            }
        }

        float bestScore = 0;
        for (int j = 0; j < m_RegionOwnersCache.Length; j++)
        {
            if (m_RegionOwnersCache[j] > bestScore)
                bestScore = m_RegionOwnersCache[j];
        }

        if (bestScore > 0)
        {
            CarcGameInfo gameInfo = MonoSingleton<GameManager>.Instance.GameInfo;
            for (int j = 0; j < m_RegionOwnersCache.Length; j++)
            {
                if (m_RegionOwnersCache[j] == bestScore)
                {
                    m_RegionOwners.Add(gameInfo.GetCarcPlayer(j));
                }
            }
        }

        return m_RegionOwners;
    }

    /// <summary>
    /// Compares by LocalPlayerID against freshly computed owners; a null player is never an owner.
    /// </summary>
    public bool IsOwner(CarcPlayer aPlayer)
    {
        if (aPlayer == null)
            return false;

        List<CarcPlayer> owners = GetRegionOwners();
        if (owners != null && owners.Count > 0)
        {
            for (int i = 0; i < owners.Count; i++)
            {
                if(owners[i].LocalPlayerID == aPlayer.LocalPlayerID)
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Distinct non-null meeple owners in first-seen order, whether or not they own the region;
    /// returns a new list on each call.
    /// </summary>
    public virtual List<CarcPlayer> GetRegionPlayers()
    {
        List<CarcPlayer> owners = new List<CarcPlayer>();

        if (_Meeples.Count == 0)
            return owners;

        foreach (MeepleData meepleData in _Meeples)
        {
            if (meepleData.Owner != null && !owners.Contains(meepleData.Owner))
                owners.Add(meepleData.Owner);
        }
        return owners;
    }

    /// <summary>
    /// Creates the reward holder if it is missing, then runs the per-owner reward evaluation.
    /// </summary>
    protected virtual void UpdateRewards()
    {
        if (m_HighestRewards == null)
            m_HighestRewards = new RegionReward();

        GetRewardsPerRegionOwners();
    }

    /// <summary>
    /// Builds (player, reward) pairs. Each owner gets the subclass reward, and all owners share one
    /// RegionReward object. The fairy's owner gets a bonus of 3 points if the fairy shares a slot
    /// with a meeple here and the region reward is positive. Before game end, if a Ginger meeple is
    /// present, each player gets tiles times their Follower and BigFollower count; for example, 5
    /// tiles and 2 followers give 10. Board must be non-null because the fairy is read from it.
    /// </summary>
    public virtual List<Eppy.Tuple<CarcPlayer, RegionReward>> GetRewardsPerRegionOwners(bool aEndOfGame = false)
    {
        if (ApplicationManager.useDebugLog && MonoSingleton<ApplicationManager>.Instance.Configuration.UseDebugLogRegion)
            Debug.Log("Region::GetRewardsPerRegionOwners " + aEndOfGame);

        List<Eppy.Tuple<CarcPlayer, RegionReward>> tReward = new List<Eppy.Tuple<CarcPlayer, RegionReward>>();

        List<CarcPlayer> players = GetRegionPlayers();
        List<CarcPlayer> owners = GetRegionOwners();
        MeepleData tFairy = this.Board.m_Fairy;
        // True when the board's fairy sits in the same slot as any meeple of this region.
        bool tAlreadyExistFairyInMySlot = (tFairy != null && _Meeples.Where(x => x.MeepleSlot == tFairy.MeepleSlot).Count() > 0);

        int count = players.Count;
        if (count > 0)
        {
            RegionReward tRewards = EvaluateRegionRewards(aEndOfGame);

            RegionReward fairyReward = new RegionReward() { PointsWon = POINTS_GAINED_FAIRY_CLOSE_FEATURE, m_ScoreType = EScoreType.Fairy };

            for (int i = 0; i < count; i++)
            {
                bool isRegionOwner = owners.Contains(players[i]);
                bool isFairyOnMyCommunity = false;

                if (tAlreadyExistFairyInMySlot && tFairy.Owner != null && tFairy.Owner.LocalPlayerID == players[i].LocalPlayerID)
                    isFairyOnMyCommunity = true;

                if (isRegionOwner)
                    tReward.Add(new Eppy.Tuple<CarcPlayer, RegionReward>(players[i], tRewards));

                if (isFairyOnMyCommunity && tRewards.PointsWon > 0)
                    tReward.Add(new Eppy.Tuple<CarcPlayer, RegionReward>(players[i], fairyReward));

                if (!aEndOfGame)
                {
                    if (_Meeples.Where(x => x.MeepleType == EMeepleType.Ginger).Count() > 0)
                    {
                        int nbFollowers = _Meeples.Where(x => x.Owner == players[i] && (x.MeepleType == EMeepleType.Follower || x.MeepleType == EMeepleType.BigFollower)).Count();

                        RegionReward gingerRegionReward = new RegionReward() { PointsWon = GetNbTiles() * nbFollowers, m_ScoreType = EScoreType.Ginger };
                        tReward.Add(new Eppy.Tuple<CarcPlayer, RegionReward>(players[i], gingerRegionReward));
                    }
                }
            }
            return tReward;
        }
        else if (!aEndOfGame && IsRegionClosed())
        {

            if (_Meeples.Where(x => x.MeepleType == EMeepleType.Ginger).Count() > 0)
            {
                //Open region without players
                RegionReward gingerRegionReward = new RegionReward() { PointsWon = 0, m_ScoreType = EScoreType.Ginger };
                tReward.Add(new Eppy.Tuple<CarcPlayer, RegionReward>(null, gingerRegionReward));
            }

        }

        return tReward;
    }

    /// <summary>
    /// True if any tile of the region lies within the given distance of aTile, using
    /// TileData.Distance. Every tile key must resolve on m_Board.
    /// </summary>
    public bool IsTileInRegionAtDistanceOfRegion(TileData aTile, int distance)
    {
        TileData tTileData = null;

        foreach (TileRegionData tTileRegion in _TileRegionData)
        {
            tTileData = m_Board.GetTileDataByID(tTileRegion.m_TileDataKey);

            if (TileData.Distance(tTileData.Position, aTile.Position) <= distance)
                return true;
        }

        return false;
    }

    public void RaiseOnRegionClosed()
    {
        if (OnRegionClosed != null)
            OnRegionClosed(this);
    }

    /// <summary>
    /// If the board's fairy shares the removed meeple's slot, the fairy loses its owner before the
    /// meeple is removed. Removing a meeple not in the region is ignored, with an error logged when
    /// debug logging is on.
    /// </summary>
    public virtual void RemoveMeepleFromRegion(MeepleData aMeepleToRemoveFromRegion)
    {
        if (!_Meeples.Contains(aMeepleToRemoveFromRegion))
        {
            if (ApplicationManager.useDebugLog && MonoSingleton<ApplicationManager>.Instance.Configuration.UseDebugLogRegion)
                Debug.LogError("!!! Meeple is not in this region, call to this function should never happen !!!");
            return;
        }


        if (this.Board.m_Fairy != null && this.Board.m_Fairy.MeepleSlot == aMeepleToRemoveFromRegion.MeepleSlot)
        {
            this.Board.m_Fairy.Owner = null;
        }

        _Meeples.Remove(aMeepleToRemoveFromRegion);
    }

    /// <summary>
    /// Removes only the first entry matched by GetTileRegionIndex; further entries with the same
    /// key stay in the list.
    /// </summary>
    public virtual void RemoveTileFromRegion(int aTileDataKeyToAddToRegion, MeepleSlot aMeepleSlot)
    {
        int tileRegionIndex = GetTileRegionIndex(aTileDataKeyToAddToRegion, aMeepleSlot);
        if (tileRegionIndex == -1)
            return;

        RemoveAt_TileRegionData(tileRegionIndex);
    }
    /// <summary>
    /// Restores the -1 uncompiled markers and empties attack scores; previous owner scores are
    /// kept.
    /// </summary>
    public virtual void ResetScores()
    {
        m_ScoreOnBoard = -1;
        m_PotentielScore = -1;
        m_AttackPotentielScore.Clear();
    }
    
    /// <summary>
    /// Full reset that takes a new GUID and creates the tile and meeple lists on first use, then
    /// clears ownership, previous scores, flags and slot type. Scores, attack data and open-edge
    /// maps are not touched here.
    /// </summary>
    public virtual void ResetRegion()
    {
        _GUID = IntGuid.GetNew();

        RegionAttributes.ClearAllFlags();

        if (_TileRegionData == null)
            _TileRegionData = new List<TileRegionData>();
        else
            _TileRegionData.Clear();

        if (_Meeples == null)
            _Meeples = new List<MeepleData>();
        else
            _Meeples.Clear();

        m_RegionOwners.Clear();
        m_PreviousOwnersScore.Clear();

        RegionAttributes.ClearAllFlags();
        m_ForceToClose = false;
        m_RegionMeepleSlotType = EMeepleSlotType.None;
        mRegionAlreadyClosed = false;
        IsDeepCopy = false;
        PointsHaveBeenDistributed = false;
    }

    public virtual void SetMiddleTile(TileData aMiddleTile)
    {
   
    }

    /// <summary>
    /// Takes a pooled score label and shows either the given score or, when aScore is -1, the
    /// region score for the current game-over state. The label is lifted 0.3 units, scaled to 0.01,
    /// tinted, and returned to the pool after a 1-second LeanTween delay. The sound plays only
    /// while the game is not loading.
    /// </summary>
    public void SpawnFX(Vector3 aPosition, Color aColor, int aScore = -1, ETradersResources resourceType = ETradersResources.None)
    {
        RegionScore regScore = MonoSingleton<GameManager>.Instance.PoolCreatorGame.GetObject(EPooledObject.ERegionScore).GetComponent<RegionScore>();

        if (aScore != -1)
        {
            regScore.SetTextAmount(aScore.ToString());
        }
        else
        {
            regScore.SetTextAmount(GetRegionScore(MonoSingleton<GameManager>.Instance.Game.GameFlow.IsGameOver()).ToString());
        }
        regScore.SetResourcesType(resourceType);
        regScore.transform.position = aPosition;
        regScore.transform.position += new Vector3(0, .3f, 0);
        regScore.transform.localScale = Vector3.one * 0.01f;
        regScore.SetTextColor(aColor);

        if (MonoSingleton<SoundManager>.IsInstantiated && !MonoSingleton<GameManager>.Instance.GameInfo.CarcGameState.IsLoading)
            MonoSingleton<SoundManager>.Instance.PlaySound(ESFXs.PointsScored);
        LeanTween.delayedCall(1, () =>
         {
             MonoSingleton<GameManager>.Instance.PoolCreatorGame.ReturnObject(regScore.gameObject);
         });
    }

    public void SpawnResourceFX(Vector3 aPosition, CarcPlayer aPlayer, ETradersResources aResourceType, int aScore)
    {
        SpawnFX(aPosition, aPlayer.PlayerColor, aScore, aResourceType);
    }

    /// <summary>
    /// Uses the colour of the meeple object's owner, so MeepleObject must be non-null, unlike
    /// SpawnPointFXByOwner, which takes the player explicitly.
    /// </summary>
    public void SpawnPointFX(MeepleData aMeepleData, int aScore = -1)
    {
        SpawnFX(aMeepleData.MeepleSlot.gameObject.transform.position, aMeepleData.MeepleObject.Owner.PlayerColor, aScore);
    }

    public void SpawnPointFXByOwner(MeepleData aMeepleData, CarcPlayer player, int aScore = -1)
    {
        SpawnFX(aMeepleData.MeepleSlot.gameObject.transform.position, player.PlayerColor, aScore);
    }

    /// <summary>
    /// Shows score feedback on each tile of the region, so every tile key must have an instance.
    /// Point text appears only above the first meeple of aOwner; with a null owner, no point text
    /// is spawned.
    /// </summary>
    public void SpawnPointFXForAllMeeples(CarcPlayer aOwner = null, int aScore = -1)
    {
        for (int i = 0; i < _TileRegionData.Count; i++)
        {
            Tile tTile = MonoSingleton<TileManager>.Instance.GetTileInstance(_TileRegionData[i].m_TileDataKey);
            tTile.ShowScoreFeedback(GetRegionOwners());
        }


        foreach (MeepleData m in _Meeples)
        {
            if (aOwner != null && aOwner == m.Owner)
            {
                SpawnPointFX(m, aScore);
                break;
            }
        }
    }

    public bool TileRegionExist(int aTileDataKeyToAddToRegion, MeepleSlot aMeepleSlot)
    {
        return GetTileRegionIndex(aTileDataKeyToAddToRegion, aMeepleSlot) != -1;
    }

    protected virtual void CloseRegion()
    {

    }

    /// <summary>
    /// Finds an entry by tile key. With a slot given, its tile section is looked up. If that
    /// section belongs to this region (its RegionId equals GUID), any entry with the key matches.
    /// Otherwise only an entry holding that exact slot matches. For example, key 12 with a slot
    /// from a foreign section matches only an entry (12, thatSlot). Returns -1 if nothing matches.
    /// </summary>
    protected int GetTileRegionIndex(int aTileDataKeyToAddToRegion, MeepleSlot aMeepleSlot = null)
    {
        bool allowTestMeepleSlot = true;

        if (aMeepleSlot != null)
        {
            TileSection tTileSection = Tile.GetSection(aMeepleSlot.TileDataRef, aMeepleSlot.m_AssociatedRegion);
            if (tTileSection.RegionId != GUID)
            {
                allowTestMeepleSlot = false;
            }
        }

        for (int i = 0; i < _TileRegionData.Count; i++)
        {
            if (_TileRegionData[i].m_TileDataKey == aTileDataKeyToAddToRegion)
            {
                if (aMeepleSlot == null || allowTestMeepleSlot || _TileRegionData[i].m_MeepleSlot == aMeepleSlot)
                    return i;
            }
        }
        return -1;
    }

    private void UpdateRegionAlreadyClosed(bool aIsRegionClosed)
    {
        mRegionAlreadyClosed = aIsRegionClosed;
    }

    #region Simulation
    /// <summary>
    ///  This function is called by Game::FindTilesPositionsForTile and used to check if this region we are putting a tile on will no longer be possible to fill due to previous deadtiles
    ///    Used in Game::FindTilesPositionsForTile when checking if a farm is blocked around it
    /// </summary>
    public virtual bool IsBlockedBy(Board aBoard, BoardPosition aBoardPosition)
    {
        return false;
    }

    /// <summary>
    /// Base regions give no bonus; subclasses may add one.
    /// </summary>
    public virtual float ScoreOnBoardBonus(CarcPlayer player)
    {
        float tBonus = 0;

        return tBonus;
    }

    /// <summary>
    /// This is how the meeple's value is calculated in the IA
    /// </summary>
    public virtual float GetMeeplesValue(CarcPlayer player)
    {
        float tMeepleValue = 0;

        foreach (MeepleData meeple in _Meeples)
        {
            if (meeple.Owner != player)
                continue;

            switch (meeple.MeepleType)
            {
                case EMeepleType.BigFollower:
                    tMeepleValue += 2;
                    break;
                case EMeepleType.Builder:
                    tMeepleValue += 3;
                    break;
                case EMeepleType.Follower:
                    tMeepleValue += 1f;
                    break;
            }
        }

        return tMeepleValue;
    }

    /// <summary>
    /// Returns 1 if the region is closed. Otherwise it returns 1 minus the highest block chance
    /// among its free positions, floored at 0; positions missing from the board map count as 0. For
    /// example, chances of 0.2 and 0.5 give 0.5.
    /// </summary>
    public virtual float ChanceToClose()
    {
        if (IsRegionClosed())
            return 1;

        float tMaxValue = 0;

        foreach (var pos in GetFreePositions())
        {
            if (this.Board.m_ChanceToBlockPos.ContainsKey(pos))
                tMaxValue = Mathf.Max(tMaxValue, this.Board.m_ChanceToBlockPos[pos]);
        }

        return Mathf.Max(0, 1 - tMaxValue);
    }
#endregion

    #region IA OPTIMIZATIONS

    protected void GetMinNbrConnectableTiletoClose()
    {

    }

    /// <summary>
    /// For each free position, counts the remaining tiles that could connect there, in
    /// free-position order. For example, counts of 3 and 1 give [3,1]. Returns null as soon as a
    /// position has no connectable tile.
    /// </summary>
    protected List<int> GetNbrConnectableTilesByEdge(Board aBoard)
    {
        List<int> aNbrConnectableTiles = new List<int>();

        List<TileData> aRemainingTiles = aBoard.GetAllRemainingTiles(true);
        List<BoardPosition> aRegionOpenPosition = GetFreePositions();
        List<BoardPosition> aSinglePosList = new List<BoardPosition>();
        List<TileData> aConnectableTiles = new List<TileData>();

        bool aConnectionFound = false;
        int nbrConnectableTiles = 0;
        foreach (BoardPosition aBoardPos in aRegionOpenPosition)
        {
            nbrConnectableTiles = 0;
            aSinglePosList.Clear();
            aSinglePosList.Add(aBoardPos);

            for (int i = 0; i < aRemainingTiles.Count; i++)
            {
                if (aBoard.HasPossibleConnection(aRemainingTiles[i], aSinglePosList))
                {
                    aConnectionFound = true;
                    nbrConnectableTiles++;
                }
            }

            aNbrConnectableTiles.Add(nbrConnectableTiles);

            if (!aConnectionFound)
            {
                return null;
            }
            else
            {
                aConnectionFound = false;
            }
        }

        FastPoolUtil.Put(aRemainingTiles);
        return aNbrConnectableTiles;
    }

    /// <summary>
    /// Counts distinct remaining tiles that can connect to at least one free position; returns 0 if
    /// any free position has none.
    /// </summary>
    protected int GetNumberConnectableTileToRegion(Board aBoard)
    {
        List<TileData> aRemainingTiles = aBoard.GetAllRemainingTiles(true);

        List<BoardPosition> m_RegionOpenPosition = GetFreePositions();

        List<BoardPosition> m_SinglePosList = new List<BoardPosition>();
        List<TileData> m_ConnectableTiles = new List<TileData>();

        bool m_ConnectionFound = false;
        foreach (BoardPosition m_BoardPos in m_RegionOpenPosition)
        {
            m_SinglePosList.Clear();
            m_SinglePosList.Add(m_BoardPos);

            for (int i = 0; i < aRemainingTiles.Count; i++)
            {
                if (aBoard.HasPossibleConnection(aRemainingTiles[i], m_SinglePosList))
                {
                    m_ConnectionFound = true;
                    if (!m_ConnectableTiles.Contains(aRemainingTiles[i]))
                        m_ConnectableTiles.Add(aRemainingTiles[i]);
                }
            }

            if (!m_ConnectionFound)
            {
                return 0;
            }
            else
            {
                m_ConnectionFound = false;
            }
        }

        FastPoolUtil.Put(aRemainingTiles);

        return m_ConnectableTiles.Count;
    }

    #endregion

    /// <summary>
    /// Counts distinct tile keys, since one tile can hold several entries for different slots. For
    /// example, entries for keys 4, 4 and 9 give 2.
    /// </summary>
    public int GetNbTiles()
    {
        List<int> m_TileIDs = new List<int>();
        for (int i = 0; i < _TileRegionData.Count; i++)
        {
            if (!m_TileIDs.Contains(_TileRegionData[i].m_TileDataKey))
            {
                m_TileIDs.Add(_TileRegionData[i].m_TileDataKey);
            }
        }
        return m_TileIDs.Count;
    }
    
    /// <summary>
    /// For each free position, adds the first region tile position adjacent to it. A tile next to
    /// several free positions appears once per such position. Defaults to the game board when none
    /// is given.
    /// </summary>
    public virtual List<BoardPosition> GetOpenEdgePosition(Board board = null)
    {
        if (board == null)
            board = MonoSingleton<GameManager>.Instance.Game.Board;

        List<BoardPosition> aOpenPos = GetFreePositions();
        List<BoardPosition> aRegionPositions = GetAllTilePosition(board);
        List<BoardPosition> aRegionEdges = new List<BoardPosition>();

        foreach (BoardPosition p in aOpenPos)
        {
            foreach (BoardPosition tp in aRegionPositions)
            {
                if (p.IsAdjacentTo(tp))
                {
                    aRegionEdges.Add(tp);
                    break;
                }
            }
        }
        return aRegionEdges;
        
    }


    /// <summary>
    /// Tile positions of each entry that resolves on the board; entries for the same tile repeat
    /// the position.
    /// </summary>
    public List<BoardPosition> GetAllTilePosition(Board board)
    {
        if (board == null)
            board = MonoSingleton<GameManager>.Instance.Game.Board;
        List<BoardPosition> aTilePositions = new List<BoardPosition>();

        foreach (TileRegionData tr in _TileRegionData)
        {
            TileData td = board.GetTileDataByID(tr.m_TileDataKey);
            if (td != null)
                aTilePositions.Add(td.Position);
        }


        return aTilePositions;
    }

    public abstract List<BoardPosition> GetFreePositions();
    public abstract int NumberOfOpenEdges();
    public abstract int NumberTilesNeededToClose();
    public virtual void LogRegionsStats()
    {
        Debug.Log("Region::LogRegionsStats ---------------------------------------------------------------------------");
    }

    public abstract void ToPool();

    public bool HasMeepleType(EMeepleType aMeepleType)
    {
        foreach(MeepleData m in _Meeples)
        {
            if (m.MeepleType == aMeepleType)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Rebuilds anchors first, then attack slots; both return early for regions that are not farms.
    /// </summary>
    public virtual void UpdateRegionData()
    {
        UpdateAllAttackAnchor();
        UpdateAllAttackData();
    }

    /// <summary>
    /// For each tile position of the region, the free positions of the region beside it.
    /// </summary>
    public virtual void UpdateOpenEdgePos()
    {
        AllFreePosByOpenPos.Clear();
        List<BoardPosition> freePosition = GetFreePositions();
        List<BoardPosition> tilePosition = GetAllTilePosition(Board);

        List<BoardPosition> freeAdjacentPos = new List<BoardPosition>();

        foreach(var pos  in tilePosition)
        {
            freeAdjacentPos.Clear();
            foreach(var openPos in freePosition)
            {
                if(openPos.IsAdjacentTo(pos))
                {
                    freeAdjacentPos.Add(openPos);
                }
            }
            if(freeAdjacentPos.Count > 0)
            {
                if (AllFreePosByOpenPos.ContainsKey(pos))
                {
                    AllFreePosByOpenPos[pos].AddRange(freeAdjacentPos);
                }
                else
                {
                    AllFreePosByOpenPos.Add(pos, new List<BoardPosition>(freeAdjacentPos));
                }
            }
        }
    }

    /// <summary>
    /// Farms only. For each free region position, looks at its adjacent free positions that are not
    /// themselves region free positions. Every occupied neighbour of such a position becomes an
    /// anchor carrying the possible-tile count for that position. The same board position can
    /// produce several anchors.
    /// </summary>
    public virtual void UpdateAllAttackAnchor()
    {
        if (RegionType != ERegion.EFarm)
            return;

        AllCurrentAttackAnchor.Clear();
        List<BoardPosition> freePosition = GetFreePositions();
        List<BoardPosition> AllAdjacentBusyPositions = new List<BoardPosition>();
        Board myBoard = Board;
        foreach (BoardPosition freeRegionPos in freePosition)
        {
            List<BoardPosition> AllAdjacentFreePositions = global::Board.GetAllAdjacentFreePositions(myBoard, freeRegionPos);
            foreach (var pos in AllAdjacentFreePositions)
            {
                if (!freePosition.Contains(pos))
                {
                    int fittingTileToAttackCount = myBoard.GetPossibleTilesCount(pos);

                    AllAdjacentBusyPositions = global::Board.GetAllAdjacentBusyPositions(myBoard, pos);

                    foreach (BoardPosition anchor in AllAdjacentBusyPositions)
                    {
                        AttackAnchor data = new AttackAnchor();
                        data.position = anchor;
                        data.fittingTileToAttackCount = fittingTileToAttackCount;
                        AllCurrentAttackAnchor.Add(data);
                    }
                }
            }

        }
    }

    /// <summary>
    /// Farms only. Collects the occupied neighbours of each free region position, filtered against
    /// the region's own tile positions, and records the board tile at each one. A tile next to
    /// several free positions is recorded once per position.
    /// </summary>
    public virtual void UpdateAllAttackData()
    {
        if (RegionType != ERegion.EFarm)
            return;
        PossibleAttackData.Clear();
        List<BoardPosition> freePosition = GetFreePositions();
        List<BoardPosition> AllAdjacentBusyPositions = new List<BoardPosition>();
        Board myBoard = Board;
        List<BoardPosition> exceptionList = GetAllTilePosition(myBoard);

        foreach (BoardPosition freeRegionPos in freePosition)
        {
            AllAdjacentBusyPositions = global::Board.GetAllAdjacentBusyPositions(Board, freeRegionPos);
            AllAdjacentBusyPositions.RemoveRange(exceptionList);
            foreach (BoardPosition anchor in AllAdjacentBusyPositions)
            {
                AttackSlotData data = new AttackSlotData();
                data.tileData = myBoard.TileGrid[anchor];
                PossibleAttackData.Add(data);
            }
        }
    }

    /// <summary>
    /// A base region is its own root; subclasses may return another region.
    /// </summary>
    public virtual Region GetRootRegion()
    {
        return this;
    }
}
