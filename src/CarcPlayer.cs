/*
 * Tracks one player's state in a tile-laying board game: the supply of pieces per type, trade
 * resources, the picked color and a glow marker on the last placed tile. The supply lives in
 * MeeplesLeft as mutable MeepleQuantity counters. InitialiseMeepleLeftDic rebuilds it from the
 * enabled game versions, and TakeMeeple and ReturnMeepleToPlayer then change the counts and raise
 * OnMeepleNumberCountChanged. Resource counts must be seeded by InitialiseResourceCountDic before
 * AddResource runs, because its indexer read throws on a missing key. ChooseColor records a pick
 * event in the shared game state, and AssignColor reads that pick back into PlayerColor, which
 * raises OnPlayerColorChanged.
 */
using Carc;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class CarcPlayer : AsmodeePlayer
{
    public int InitialMeepleCount { get; private set; }
    /// <summary>
    /// Sums every entry through MeepleQuantity's implicit int conversion, so shared pools count
    /// toward the total as well.
    /// </summary>
    public int MeepleCountLeft { get { return MeeplesLeft.Values.Sum(e => e); } }
    public Dictionary<EMeepleType, MeepleQuantity> MeeplesLeft = new Dictionary<EMeepleType, MeepleQuantity>();
    
    /// <summary>
    /// Throws KeyNotFoundException until InitialiseMeepleLeftDic has run; after that the Follower
    /// entry is always present.
    /// </summary>
    public int FollowerCountLeft { get {  return MeeplesLeft[EMeepleType.Follower].Quantity; } }
    public Dictionary<ETradersResources, int> NumberOfEachResource = new Dictionary<ETradersResources, int>();
    public Dictionary<ETradersResources, int> PotentialNumberOfEachResource = new Dictionary<ETradersResources, int>();
    /// <summary>
    /// Receives the live MeepleQuantity object stored in the dictionary, so later changes to the
    /// count show through it.
    /// </summary>
    public Action<EMeepleType, MeepleQuantity> OnMeepleNumberCountChanged;
    public Action<ETradersResources,int> OnResourceCountChanged;
    

    /// <summary>
    /// Stays transparent black until AssignColor sets a palette color.
    /// </summary>
    private Color m_PlayerColor = new Color(0,0,0,0);
    public GameObject m_LastPlayedFX;
    public CarcPlayer(ECreatePlayerType aCreatePlayerType, int aLocalPlayerId, int aWWWPlayerId, string aName) :
        base(aCreatePlayerType, aLocalPlayerId, aWWWPlayerId, aName)
    {
        Name = aName;

    }

    public CarcPlayer( com.zenmerix.Player aPlayer ) : base( aPlayer )
    {
    }

    /// <summary>
    /// Stores the agent, then links it back to this player; the value must be a CarcAgent, or the
    /// as-cast yields null and the assignment throws.
    /// </summary>
    public override Agent Agent
    {
        set
        {
            base.Agent = value;
            (Agent as CarcAgent).Player = this;
        }
    }

    /// <summary>
    /// Raised only when a handler is attached, and always after the count has already changed.
    /// </summary>
    private void TriggerOnMeepleNumberCountChanged(EMeepleType aType)
    {
        if (OnMeepleNumberCountChanged != null)
        {
            if (ApplicationManager.Instance.Configuration.UseDebugLog)
            {
                Debug.Log("CarcPlayer::TriggerOnMeepleNumberCountChanged PLACE_MEEPLE type:" + aType + " count:" + MeeplesLeft[aType]);
            }
            OnMeepleNumberCountChanged(aType, MeeplesLeft[aType]);
        }
    }

    /// <summary>
    /// Weights the remaining pieces: big follower 2, builder 3, follower 1, all other types 0. For
    /// example, 5 followers, 1 big follower and 1 builder give 5 + 2 + 3 = 10.
    /// </summary>
    public int GetMeeplesLeftValues()
    {
        int values = 0;
        foreach (var meeple in MeeplesLeft.Keys)
        {
            switch (meeple)
            {
                case EMeepleType.BigFollower:
                    values += MeeplesLeft[EMeepleType.BigFollower] * 2;
                    break;
                case EMeepleType.Builder:
                    values += MeeplesLeft[EMeepleType.Builder] * 3;
                    break;
                case EMeepleType.Follower:
                    values += MeeplesLeft[EMeepleType.Follower];
                    break;
                default:
                    break;
            }
        }
        return values;
    }

    private void TriggerOnResourceCountChanged(ETradersResources aResourceType)
    {
        if (OnResourceCountChanged != null)
        {
            OnResourceCountChanged(aResourceType, NumberOfEachResource[aResourceType]);
        }
    }

    /// <summary>
    /// Throws nothing on an empty dictionary; the sum is then 0.
    /// </summary>
    public int TotalResources
    {
        get
        {
            return NumberOfEachResource.Values.Sum(e => e);
        }
    }

    public Color PlayerColor
    {
        get
        {
            return m_PlayerColor;
        }

        set
        {
            m_PlayerColor = value;
            if (OnPlayerColorChanged != null)
            {
                OnPlayerColorChanged();
            }
        }
    }

    public event Action OnPlayerColorChanged;

    public bool HasDoubleTurn { get; set; }
    public bool IsAutoPlacingDragon { get; set; }
    public bool HasGingerPlacement { get; set; }
    public bool IsInGingerPlacement { get; set; }


    /// <summary>
    /// Integer division over the tiles still in the pile. For example, 20 tiles and 4 players give
    /// (20 - 1) / 4 = 4 turns, or 20 / 4 = 5 when the current tile is counted.
    /// </summary>
    public int NumberTurnsLeft(bool aCountCurrentTile = false)
    {
        return (GameManager.Instance.Game.Board.NumberTilesRemaining - (aCountCurrentTile ? 0 : 1)) / GameManager.Instance.GameInfo.PlayerCount;
    }

    public bool HasMeepleTypeAvailable(EMeepleType aMeepleType)
    {
        // ContainsKey guards piece types that the enabled versions never added; the comparison
        // goes through the implicit int conversion.
        if (MeeplesLeft.ContainsKey(aMeepleType) && MeeplesLeft[aMeepleType] > 0)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Returns each piece type whose enum value, used as a bit, is set in the slot mask and whose
    /// count is not zero; shared pools pass when their quantity is non-zero.
    /// </summary>
    public List<EMeepleType> CanPlayOnSpecificMeepleSlot(MaskFlag aMeepleMask)
    {
        List<EMeepleType> returnList = new List<EMeepleType>();

        foreach (var item in MeeplesLeft)
        {
            if (aMeepleMask.HasFlag((int)item.Key))
            {
                if (item.Value != 0)
                {
                    returnList.Add(item.Key);
                }
            }
        }

        return returnList;
    }
    
    public void AssignColor()
    {
        if(ApplicationManager.useDebugLog)
        {
            Debug.Log(Time.frameCount + GameManager.Instance.GetGameID() + " KIM KIM_PRIVATE_START CarcPlayer::AssignColor " + LocalPlayerID);    
        }

        // Players without a local id, and players with no recorded pick (-1), keep their current
        // color.
        if (LocalPlayerID < 0)
            return;

        int c = GameManager.Instance.GameInfo.CarcGameState.GetPickedColor(LocalPlayerID);

        if (c == -1)
            return;

        // The picked value is an index into the GameManager palette.
        PlayerColor = GameManager.Instance.m_PlayerColor[c];

    }
    // returns true if event is added
    public bool ChooseColor()
    {
        if(ApplicationManager.useDebugLog)
        {
            Debug.Log("DEBUG_COLOR_BUG CarcPlayer::ChooseColor for player " +  LocalPlayerID);    
        }

        // A color already recorded for this player means no new event is added, and the method
        // returns false.
        int c = GameManager.Instance.GameInfo.CarcGameState.GetPickedColor(LocalPlayerID);
        if (c != -1)
            return false;

        List<int> availableColors = GameManager.Instance.GameInfo.GetAvailablePlayerColor();
        int FavoriteColor = IglooSaveGameManager.Instance.DataProfile.m_FavoriteColor;
        
        
        // In offline games the favorite is reserved for local player 0. AI players and other human
        // seats lose it, but only while more than one color remains, so the list never empties
        // here.
        if ( (!GameManager.Instance.GameInfo.IsOnline) )
        {
            // Remove favorite if the user isnt the local player, or if playing vs AI
            if ( this.Agent != null && this.Agent.PlayerType == EPlayerType.AI && availableColors.Count > 1)
            {
                // List.Remove drops only the first matching entry and does nothing if the favorite
                // is absent.
                availableColors.Remove(FavoriteColor);
            }
            if (this.Agent != null && this.Agent.PlayerType == EPlayerType.Human && availableColors.Count > 1 && LocalPlayerID != 0 )
            {
                availableColors.Remove(FavoriteColor);
            }   
        }
        
        
        // Online, or for local player 0, the favorite wins whenever it is still free.
        if (availableColors.Contains(FavoriteColor))
        {
            if(ApplicationManager.useDebugLog)
            {
                Debug.Log("DEBUG_COLOR_BUG CarcPlayer::ChooseColor favoriteColor " + FavoriteColor + " for player " +  LocalPlayerID + "found");    
            }
            
            c = FavoriteColor;
        }
        else
        {
            // UnityEngine.Random.Range with int arguments excludes the upper bound, so the index
            // lies between 0 and Count - 1.
            c = availableColors[UnityEngine.Random.Range(0, availableColors.Count)];
            if(ApplicationManager.useDebugLog)
            {
                Debug.Log("DEBUG_COLOR_BUG CarcPlayer::ChooseColor chose color " + c + " for player " +  LocalPlayerID);    
            }
            
        }
        

        // The pick event must be added first, because AssignColor reads the color back from the
        // game state.
        GameManager.Instance.GameInfo.CarcGameState.AddPickColorEvent(LocalPlayerID, c);
        AssignColor();

        return true;

    }

    /// <summary>
    /// Shared pools, such as the fairy, are not incremented, but the piece's bounce animation is
    /// still cleared. A null piece, or a type missing from the supply, is ignored entirely.
    /// </summary>
    public void ReturnMeepleToPlayer(Meeple aMeepleToReturn)
    {
        if (aMeepleToReturn != null && MeeplesLeft.ContainsKey(aMeepleToReturn.MeepleType))
        {
            if (!MeeplesLeft[aMeepleToReturn.MeepleType].IsShared) // If not a shared pool meeple. I.E. Fairy.
            {
                MeeplesLeft[aMeepleToReturn.MeepleType]++;
                TriggerOnMeepleNumberCountChanged(aMeepleToReturn.MeepleType);
            }

            var bounce = aMeepleToReturn.gameObject.GetComponent<MeepleBounce>();

            if (bounce != null)
            {
                GameManager.Instance.Game.GetComponent<MeepleAnimManager>().RemoveMeepleOnBoard(bounce);
                GameManager.Instance.Game.GetComponent<MeepleAnimManager>().RemoveMeepleToBounceList(bounce);
            }
        }
    }

    /// <summary>
    /// Does the reverse of ReturnMeepleToPlayer: it decrements an unshared pool and clears the
    /// bounce state through the data's MeepleObject.
    /// </summary>
    public void TakeMeeple(MeepleData aMeepleToReturn)
    {
        if (MeeplesLeft.ContainsKey(aMeepleToReturn.MeepleType))
        {
            if (!MeeplesLeft[aMeepleToReturn.MeepleType].IsShared) // If not a shared pool meeple. I.E. Fairy.
            {
                MeeplesLeft[aMeepleToReturn.MeepleType]--;
                TriggerOnMeepleNumberCountChanged(aMeepleToReturn.MeepleType);
            }

            if (aMeepleToReturn != null)
            {
                var bounce = aMeepleToReturn.MeepleObject.gameObject.GetComponent<MeepleBounce>();

                if (bounce != null)
                {
                    GameManager.Instance.Game.GetComponent<MeepleAnimManager>().RemoveMeepleOnBoard(bounce);
                    GameManager.Instance.Game.GetComponent<MeepleAnimManager>().RemoveMeepleToBounceList(bounce);
                }
            }
        }
    }

    /// <summary>
    /// Rebuilds the supply from scratch: seven followers, plus one of each extra piece the enabled
    /// game versions allow (the shared fairy and dragon, the ginger man). The pig also needs the
    /// Fields option on top of the traders and builders (COMMERCE).
    /// InitialMeepleCount is captured only after every entry has been added.
    /// </summary>
    public void InitialiseMeepleLeftDic()
    {
        // Clearing first lets the method run again without Dictionary.Add throwing on duplicate
        // keys.
        MeeplesLeft.Clear();
        MeeplesLeft.Add(EMeepleType.Follower, new MeepleQuantity(GameManager.MAX_MEEPLE_FOLLOWER_COUNT));

        MaskFlag versions = GameManager.Instance.GameInfo.GameVersions;
        if (versions.HasFlag(MaskFlag.CHATEAUX))
        {
            MeeplesLeft.Add(EMeepleType.Abbot, new MeepleQuantity(GameManager.MAX_MEEPLE_ABBOT_COUNT));
        }
       
        if (versions.HasFlag(MaskFlag.CATHEDRAL))
        {
            MeeplesLeft.Add(EMeepleType.BigFollower, new MeepleQuantity(GameManager.MAX_MEEPLE_BIG_FOLLOWER_COUNT));
        }
        if (versions.HasFlag(MaskFlag.COMMERCE))
        {
            MeeplesLeft.Add(EMeepleType.Builder, new MeepleQuantity(GameManager.MAX_MEEPLE_BUILDER_COUNT));
            
            if(GameManager.Instance.GameInfo.IsOptionEnabled(EGameOption.Fields))
            {
                MeeplesLeft.Add(EMeepleType.Pig, new MeepleQuantity(GameManager.MAX_MEEPLE_PIG_COUNT));
            }
        }
        if (versions.HasFlag(MaskFlag.FAIRYDRAGON))
        {
            MeeplesLeft.Add(EMeepleType.Fairy, new MeepleQuantity(GameManager.SHARED_MEEPLE_QUANTITY, true));
            MeeplesLeft.Add(EMeepleType.Dragon, new MeepleQuantity(GameManager.SHARED_MEEPLE_QUANTITY, true));
        }
        // The ginger man is shared and moved by the ginger step only, never placed from the supply.
        if (versions.HasFlag((int)EGameVersion.Gingerbread))
        {
            // A quantity of zero adds nothing to MeepleCountLeft and makes HasMeepleTypeAvailable
            // report false for the ginger man.
            MeeplesLeft.Add(EMeepleType.Ginger, new MeepleQuantity(0, true));
        }

        InitialMeepleCount = MeepleCountLeft;
    }

    public void AddResource(ETradersResources aResourceType, int aNumResourcesToAdd)
    {
        // Throws KeyNotFoundException if InitialiseResourceCountDic has not seeded this resource.
        NumberOfEachResource[aResourceType] += aNumResourcesToAdd;
        TriggerOnResourceCountChanged(aResourceType);
    }

    // Turns a region reward into resource gains for this player.
    public void AddResourcesFromReward(RegionReward aReward)
    {
        // Array index i is cast straight to the resource enum, so the array order must match the
        // enum's numeric values; entries of zero or less are skipped and raise no event.
        for (int i = 0; i < aReward._ResourcesGathered.Length; i++)
        {
            if (aReward._ResourcesGathered[i] > 0)
            {
                this.AddResource((ETradersResources)i, aReward._ResourcesGathered[i]);
            }
        }
    }

    public void InitialiseResourceCountDic()
    {
        NumberOfEachResource.Clear();

        // Seeds every enum value with 0, so AddResource's read-modify-write always finds its key.
        foreach (var item in (ETradersResources[])Enum.GetValues(typeof(ETradersResources)))
        {
            NumberOfEachResource.Add(item, 0);
        }
    }

    /// <summary>
    /// Finds the palette index by exact Color equality; it logs an error and returns -1 when
    /// PlayerColor matches no palette entry.
    /// </summary>
    public int GetPlayerColorIndex()
    {
        for (int i = 0; i < GameManager.Instance.m_PlayerColor.Length; i++)
        {
            if (GameManager.Instance.m_PlayerColor[i] == PlayerColor)
            {
                return i;
            }
        }
        Debug.LogError("Color not found!");
        return -1;
    }

    public void TilePlaced(Transform aTileTransform)
    {
        // The glow object is taken from the pool once per player and then reused. Its tint and
        // blend switch are set only at that moment, using the picked color index.
        if (m_LastPlayedFX == null)
        {
            m_LastPlayedFX = GameManager.Instance.PoolCreatorGame.GetObject(EPooledObject.ETileGlow);
            m_LastPlayedFX.GetComponent<MeshRenderer>().material.SetColor("_TintColor", PlayerColor);
            int c = GameManager.Instance.GameInfo.CarcGameState.GetPickedColor(LocalPlayerID);
            m_LastPlayedFX.GetComponent<MeshRenderer>().material.SetFloat("_AddOrBlendSwitch", GameManager.Instance.m_TileSectionAlphaBlendPerColor[c]);
        }
        // Re-parents the single glow object under each new tile, so only the latest tile placed by
        // this player carries it.
        m_LastPlayedFX.transform.SetParent(aTileTransform);
        m_LastPlayedFX.transform.localRotation = Quaternion.Euler(new Vector3(-90f, 0f, -90f));

        // Update tilt and position.
        TileFXPositionHelper fxPosHelper = m_LastPlayedFX.GetComponent<TileFXPositionHelper>();
        // Position and tilt depend on whether the camera is in bird view.
        fxPosHelper.UpdateTileFXPosition( GameManager.Instance.CamTarget.IsBirdView);
    }
}

/// <summary>
/// Plain data holder for a player's ids and name; it has no behaviour.
/// </summary>
public class PlayerInitInfo
{
    public PlayerInitInfo()
    {
        
    }

    public int LocalPlayerID { get; set; }
    public int WWWPlayerID { get; set; }
    public string Name { get; set; }
}

/// <summary>
/// A mutable counter, so a statement like MeeplesLeft[type]++ changes the object already stored in
/// the dictionary.
/// </summary>
public class MeepleQuantity
{
    public MeepleQuantity(int aQuantity, bool aIsShared = false)
    {
        Quantity = aQuantity;
        IsShared = aIsShared;
    }

    /// <summary>
    /// A null quantity converts to 0, so comparisons and sums treat a missing counter as empty.
    /// </summary>
    public static implicit operator int(MeepleQuantity aMeepleQuantity)
    {
        if(aMeepleQuantity != null)
        {
            return aMeepleQuantity.Quantity;
        }
        return 0;
    }

    /// <summary>
    /// Mutates the instance it is given and returns that same instance, rather than building a new
    /// one.
    /// </summary>
    public static MeepleQuantity operator ++(MeepleQuantity aMeepleQuantity)
    {
        aMeepleQuantity.Quantity++;
        return aMeepleQuantity;
    }
    public static MeepleQuantity operator --(MeepleQuantity aMeepleQuantity)
    {
        aMeepleQuantity.Quantity--;
        return aMeepleQuantity;
    }

    /// <summary>
    /// Writable only through the constructor and the ++ and -- operators.
    /// </summary>
    public int Quantity { get; private set; }
    public bool IsShared { get; private set; }
}
