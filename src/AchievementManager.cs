/*
 * Keeps the game's achievement state: it loads the definitions from a JSON resource, merges them
 * with the unlocked-award list fetched from the server, and turns gameplay events into progress.
 * Gameplay hooks such as PlaceMeeple, CompleteCastle and NewGameDone all call ValidateAchievement.
 * ValidateAchievement updates the saved progress counter, saves it locally and to the cloud, and
 * marks the achievement done once the counter reaches its goal. A finished achievement goes either
 * into a notification queue, which Update drains one screen at a time, or into a list that callers
 * drain themselves. The award is unlocked online when its notification is shown or when the caller
 * removes it from that list. Every server request adds its reply listeners before it is sent, and
 * both the success and the failure callback remove them again.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public class AchievementManager : MonoSingleton<AchievementManager> {

	/// <summary>
	/// Indexed directly by the integer value of an AchievementList, so entry n of the Achievements
	/// resource must describe achievement n. GetData, ResetData, ValidateAchievement, IsAchieved
	/// and Update all depend on that order.
	/// </summary>
	public AchievementData[]	m_Data;

	const float	FETCH_ACHIEVEMENT_LIST_FREQUENCY	= 3f;

	/// <summary>
	/// Set to true only when the unlocked list arrives, and cleared by UpdateAchievement before a
	/// refetch. The error path retries without touching it, so it stays false while requests keep
	/// failing.
	/// </summary>
	public bool					mIsAchievementReady = false;
	/// <summary>
	/// Finished achievements that have no notification screen. They wait here until a caller drains
	/// them through GetFirtsNewAchievement and RemoveFirtsNewAchievement.
	/// </summary>
	List<AchievementData>		m_NewAchievement = new List<AchievementData>();
	const int					MAX_NB_TRY = 2;
	/// <summary>
	/// True while a notification screen is open. Update shows nothing new until the screen's Closed
	/// handler clears it, so notifications appear one at a time.
	/// </summary>
	bool						m_IsAchievementNotificationActive = false;
	/// <summary>
	/// Queue of achievements waiting for a notification screen. ValidateAchievement and
	/// OnAchievementUnlockedList add entries without duplicates, and an entry leaves only when its
	/// screen closes.
	/// </summary>
	List<AchievementList>		m_AchievementNotificationToShow = new List<AchievementList>();


	protected override void Init ()
	{
		// The parsed array order must match AchievementList, because every lookup treats the enum
		// value as an index.
		m_Data = Snowstorm.Serialization.Json.Json.FromJson<AchievementData[]>(UnityEngine.Resources.Load<UnityEngine.TextAsset>("Achievements").text);
		// The friends' achievement follows the friend list as it arrives.
		MonoSingleton<GenericEventManager>.Instance.AddListener(EGlobalEvent.OnFriendChanged, () => UpdateFriendCount(MonoSingleton<GameManager>.Instance.GameInfo.Friends.Count));
	}
	void Start()
	{
		// Starts the chain WaitAllManagerIsReady, then WaitPlayerIsConnected, then GetAchievement.
		StartCoroutine(WaitAllManagerIsReady());
	}

	void Update()
	{
		// Checked every frame, but it acts only after boot, while no screen is open and when the
		// queue is not empty. The head is not removed here; m_IsAchievementNotificationActive
		// stops the same entry from being shown again on the next frame until the Closed handler
		// removes it.
		if( MonoSingleton<ApplicationManager>.Instance.IsAppBoot == false && m_IsAchievementNotificationActive == false && m_AchievementNotificationToShow.Count > 0 )
		{
			AchievementData	t_Achievement = m_Data[ (int)(m_AchievementNotificationToShow[0]) ];
			ShowAchievementNotification(t_Achievement);
		}
	}

	public bool HasNewAchievement
	{
		get { return m_NewAchievement.Count > 0; }
	}

	/// <summary>
	/// Indexes element 0 directly, so it throws on an empty list; check HasNewAchievement first.
	/// </summary>
	public AchievementData GetFirtsNewAchievement
	{
		get { return m_NewAchievement[0]; }
	}

	/// <summary>
	/// Asks the server to unlock the head's award, then drops it from the list at once without
	/// waiting for the reply, so a failed unlock is not retried from here.
	/// </summary>
	public void RemoveFirtsNewAchievement()
	{
		AchievementData aAchievementData = GetFirtsNewAchievement;
		Unlockaward(aAchievementData.m_Type.ToString());

		m_NewAchievement.RemoveAt (0);
	}

	//Get Achievement Data from ID
	public AchievementData GetData(AchievementList aId)
	{
		// Returns null for an id past the end of m_Data: with 40 definitions, id 40 or higher
		// gives null.
		int i_IntId = (int)(aId);
		if( i_IntId >= m_Data.Length )
		{
			return null;
		}

		return m_Data[ (int)(aId) ];
	}

	/// <summary>
	/// Clears the done flag and the server award of one entry, and returns false for an id outside
	/// m_Data. The saved progress counter is left alone, so IsAchieved can still report the goal as
	/// reached.
	/// </summary>
	public bool ResetData(AchievementList aId)
	{
		int i_IntId = (int)(aId);
		if(i_IntId >= m_Data.Length || i_IntId < 0)
		{
			return false;
		}
		m_Data[ (int)(aId) ].IsDone = false;
		m_Data[ (int)(aId) ].Award = null;

		return true;
	}

	protected override IEnumerator WaitAllManagerIsReady()
	{
		// Waits for the base readiness chain before polling for a connected user.
		yield return base.WaitAllManagerIsReady();
		StartCoroutine( WaitPlayerIsConnected() );
	}

	IEnumerator WaitPlayerIsConnected()
	{
		// Polls UserConnected once per frame, for at most 500 frames (about 8 seconds at 60 fps).
		// If the user never connects, nothing is fetched; UpdateAchievement or RetryGetAchievement
		// can start the fetch later.
		int i = 0;
		while(i < 500)
		{
			if(MonoSingleton<AsmodeeManager>.Instance.UserConnected == false)
			{
				yield return new UnityEngine.WaitForEndOfFrame();
			}else
			{
				break;
			}
			++i;
		}

		// Checked again because the loop also ends when the frame limit runs out.
		if(MonoSingleton<AsmodeeManager>.Instance.UserConnected == true)
		{
			GetAchievement();
		}
	}

	/// <summary>
	/// Subscribes before sending the request so a quick reply is not missed. The reply only
	/// unsubscribes, and no local state depends on whether the unlock worked.
	/// </summary>
	void Unlockaward(string aAward)
	{
		MonoSingleton<GenericEventManager>.Instance.AddListener(EGlobalEvent.OnAchievementUnlockSuccess, OnAchievementUnlockSuccess);
		MonoSingleton<GenericEventManager>.Instance.AddListener<string>(EGlobalEvent.OnAchievementUnlockFail, OnAchievementUnlockFail);
		MonoSingleton<AsmodeeManager>.Instance.DowManager.RestAPI_UnlockAward(aAward);
	}

	void OnAchievementUnlockSuccess()
	{
		MonoSingleton<GenericEventManager>.Instance.RemoveListener(EGlobalEvent.OnAchievementUnlockSuccess, OnAchievementUnlockSuccess);
		MonoSingleton<GenericEventManager>.Instance.RemoveListener<string>(EGlobalEvent.OnAchievementUnlockFail, OnAchievementUnlockFail);
	}

	void OnAchievementUnlockFail(string aAward)
	{
		MonoSingleton<GenericEventManager>.Instance.RemoveListener(EGlobalEvent.OnAchievementUnlockSuccess, OnAchievementUnlockSuccess);
		MonoSingleton<GenericEventManager>.Instance.RemoveListener<string>(EGlobalEvent.OnAchievementUnlockFail, OnAchievementUnlockFail);
	}

	// Used when the user connected during the play
	public void UpdateAchievement()
	{
		mIsAchievementReady = false;
		ResetData();
		GetAchievement();
	}

	void GetAchievement()
	{
		// Registered before the request. OnAchievementUnlockedList and
		// OnAchievementErrorUnlockedList each remove both listeners.
		MonoSingleton<GenericEventManager>.Instance.AddListener<List<RentaBex.Common.Plugin.Network.AwardStructure>>(EGlobalEvent.OnAchievementUnlockedList, OnAchievementUnlockedList);
		MonoSingleton<GenericEventManager>.Instance.AddListener<RentaBex.Common.Plugin.Domain.ApiResponseError>(EGlobalEvent.OnAchievementErrorUnlockedList, OnAchievementErrorUnlockedList);

		var t_MyPlayer = MonoSingleton<AsmodeeManager>.Instance.DowManager.GetMyPlayer();
		if(t_MyPlayer != null)
        {
			MonoSingleton<AsmodeeManager>.Instance.DowManager.RestAPI_GetAchievementList(t_MyPlayer.w_w_w_id);
		}else
        {
			// With no player, the listeners stay registered, no request is sent and
			// mIsAchievementReady stays false until a later call.
			UnityEngine.Debug.LogWarning("AchievementManager :: GetAchievement WARNING : Probably stuck in a waiting state here.");
        }
	}

	IEnumerator GetAchievementAgain()
	{
		// Waits 5 seconds before asking again. There is no retry limit, so repeated errors mean a
		// request every 5 seconds.
		yield return new UnityEngine.WaitForSeconds(5.0f);
		GetAchievement();
	}

	void OnAchievementErrorUnlockedList(RentaBex.Common.Plugin.Domain.ApiResponseError aApiResponseError)
	{
		// Both listeners are dropped here because GetAchievement adds them again on the retry.
		MonoSingleton<GenericEventManager>.Instance.RemoveListener<List<RentaBex.Common.Plugin.Network.AwardStructure>>(EGlobalEvent.OnAchievementUnlockedList, OnAchievementUnlockedList);
		MonoSingleton<GenericEventManager>.Instance.RemoveListener<RentaBex.Common.Plugin.Domain.ApiResponseError>(EGlobalEvent.OnAchievementErrorUnlockedList, OnAchievementErrorUnlockedList);
		
		StartCoroutine(GetAchievementAgain());
	}

	void OnAchievementUnlockedList(List<RentaBex.Common.Plugin.Network.AwardStructure> aAwardList)
	{
		if( ApplicationManager.useDebugLog == true )
		{
			UnityEngine.Debug.Log("----------------------------------------------------------------------");
			UnityEngine.Debug.Log("DEBUG XDEV AchievementManager::OnAchievementUnlockedList: Count:" + aAwardList.Count);
			UnityEngine.Debug.Log("----------------------------------------------------------------------");
		}

		mIsAchievementReady = true;

		//remove listners
		MonoSingleton<GenericEventManager>.Instance.RemoveListener<List<RentaBex.Common.Plugin.Network.AwardStructure>>(EGlobalEvent.OnAchievementUnlockedList, OnAchievementUnlockedList);
		MonoSingleton<GenericEventManager>.Instance.RemoveListener<RentaBex.Common.Plugin.Domain.ApiResponseError>(EGlobalEvent.OnAchievementErrorUnlockedList, OnAchievementErrorUnlockedList);

		// For each definition, the server award is matched by tag against the enum name. An entry
		// is done if the local counter reached its goal or the server lists it. If it is done
		// locally but not on the server, it is new: it is queued for a notification, which unlocks
		// it online when shown, or added to m_NewAchievement. If the server lists it but the local
		// counter is below the goal, the counter is raised to the goal; with goal 10 and counter
		// 3, the counter becomes 10.
		for (int i = 0; i < m_Data.Length; ++i) 
		{
			m_Data[i].Award = GetAward(m_Data[i].m_Type.ToString(), aAwardList);
			if(IsAchieved(m_Data[i].m_Type) == true || m_Data[i].Award != null)
			{
				m_Data[i].IsDone = true;
				if(m_Data[i].Award == null)
				{
					//New achievement
					if( m_Data[i].m_ShowNotification == true )
					{
						if( !m_AchievementNotificationToShow.Contains( m_Data[i].m_Type ) )
						{
							m_AchievementNotificationToShow.Add( m_Data[i].m_Type );
						}
					}else
					{
						m_NewAchievement.Add(m_Data[i]);
					}
				}else if( GetCurrentAchievementValue(m_Data[i].m_Type) < m_Data[i].m_Goal )
				{
					MonoSingleton<IglooSaveGameManager>.Instance.DataAchievements.SetAchievementGoal(m_Data[i].m_Type, m_Data[i].m_Goal);
				}
			}
		}
	}

	/// <summary>
	/// Clears IsDone and Award on every entry but leaves the saved counters, so the next merge can
	/// rebuild the done state from them.
	/// </summary>
	void ResetData()
	{
		for (int i = 0; i < m_Data.Length; ++i) 
		{
			m_Data[i].Award = null;
			m_Data[i].IsDone = false;
		}
	}

	/// <summary>
	/// Linear search by exact string match on tag; returns null when nothing matches. Callers pass
	/// m_Type.ToString(), so server tags must equal the enum names.
	/// </summary>
	RentaBex.Common.Plugin.Network.AwardStructure GetAward(string aTag, List<RentaBex.Common.Plugin.Network.AwardStructure> aAwardList)
	{
		for (int i = 0; i < aAwardList.Count; ++i) 
		{
			if(aAwardList[i].tag == aTag)
			{
				return aAwardList[i];
			}
		}
		return null;
	}

	public void UpdateFriendCount(int aNbOfFriends)
	{
		// Sets the WELL_MET counter to the absolute friend count (aIncrease is false), so repeated
		// friend events do not add up. A list of 4 friends sets the counter to 4.
		ValidateAchievement(AchievementList.WELL_MET, aIncrease:false, aValue:aNbOfFriends);
	}

	public void PlaceMeeple(MeepleSlot aMeeplSlot, MeepleData aMeepleData, Board aBoard)
	{
		// Null slot or meeple data means no achievement. Otherwise, when the current player is the
		// user, the slot type, meeple type and portal checks run independently, so one placement
		// can count toward several achievements.
		if(aMeeplSlot == null || aMeepleData == null)
		{
			return;
		}

		if(IsMeReally() == true)
		{
			switch (aMeeplSlot.MeepleSlotType) 
			{
				case EMeepleSlotType.Field:
					ValidateAchievement(AchievementList.FARMER_FRENZY);
					break;

				case EMeepleSlotType.Garden:
					ValidateAchievement(AchievementList.SMELL_THE_ROSES);
					break;
			}
			
			switch (aMeepleData.MeepleType) 
			{
				case EMeepleType.BigFollower:
					ValidateAchievement(AchievementList.SIZE_MATTERS);
					break;

				case EMeepleType.Ginger:
					ValidateAchievement(AchievementList.HOLIDAY_RUN);
					break;
			}
			
			// Counts when the last tile placed is a portal and the meeple went onto a different
			// tile. aBoard.LastTilePlaced must be non-null.
			if (aBoard.LastTilePlaced.SpecialTileType == ETileSpecialType.Portal && aMeeplSlot.TileDataRef != aBoard.LastTilePlaced)
			{
				ValidateAchievement(AchievementList.MAGIC_PORTAL);
			}
		}
	}

	public void TakeBackMeeple(MeepleSlot aMeepleSlot, EMeepleType aMeepleType, Board aBoard)
	{
		// Only a slot that still holds a meeple counts. The rest runs only when the current player
		// is the user and the removal counts as a princess take-back.
		if( aMeepleSlot == null || aMeepleSlot.MeepleData == null )
		{
			return;
		}

		if(IsMeReally() == true)
		{
			if( UsedPrincessTakeBack(aMeepleSlot, aBoard) == true )
			{
				ValidateAchievement(AchievementList.BANISHMENT);

				// FALL_BACK additionally needs the removed meeple to belong to the current player.
				if(aMeepleSlot.MeepleData.Owner == MonoSingleton<AsmodeeManager>.Instance.GameInfo.CurrentPlayer)
				{
					ValidateAchievement(AchievementList.FALL_BACK);
				}

				// ROYAL_ACQUISITION needs both: the take-back left the current player as sole
				// owner, and the region is closed.
				if( HasGainedDominanceFromTakeBack(aMeepleSlot, aBoard) == true && GetRegionFromMeepleSlot(aMeepleSlot, aBoard).IsRegionClosed() == true )
				{
					ValidateAchievement(AchievementList.ROYAL_ACQUISITION);
				}
			}
		}
	}

	bool UsedPrincessTakeBack(MeepleSlot aMeepleSlot, Board aBoard)
	{
		// Only castle slots can qualify. Root regions are collected from the last tile's sections
		// flagged CastleWithPennantAndShield, and the removed meeple's root region must be one of
		// them. Comparing root regions lets a meeple anywhere in a merged city match.
		if( aMeepleSlot.MeepleSlotType != EMeepleSlotType.Castle )
		{ 
			return false;
		}

		List<Region> t_RegionList = new List<Region>();
		foreach(MeepleSlot t_MeepleSlot in aBoard.LastTilePlaced.m_MeepleSlot)
		{
			TileSection	t_TileSection = Tile.GetSection(aBoard.LastTilePlaced, t_MeepleSlot.m_AssociatedRegion);
			if( MaskFlag.HasFlag(t_TileSection.m_TileSectionType, ETileSectionType.CastleWithPennantAndShield) )
			{
				t_RegionList.Add( aBoard.BoardState.GetRegion( t_TileSection.RegionId ).GetRootRegion() );
			}
		}

		Region t_RegionOfTakenBackMeeple = GetRegionFromMeepleSlot(aMeepleSlot, aBoard);
		return t_RegionList.Exists( (Region r) => { return r == t_RegionOfTakenBackMeeple; } );
	}

	bool HasGainedDominanceFromTakeBack(MeepleSlot aMeepleSlot, Board aBoard)
	{
		// Returns false when the region has no owners or the current player already owns it alone.
		// Otherwise the meeple is removed from a deep copy, leaving the real board untouched, and
		// the result is true when the current player is then sole owner. Owners {me, other} with
		// other's meeple removed become {me}, which gives true.
		Region t_Region = GetRegionFromMeepleSlot(aMeepleSlot, aBoard);
		List<CarcPlayer> t_RegionOwners = t_Region.GetRegionOwners();
		if(t_RegionOwners.Count <= 0)
		{
			return false;
		}

		//Need to check that the player did not have the dominance from the start
		if(t_RegionOwners.Count <= 1 && t_RegionOwners[0] == MonoSingleton<AsmodeeManager>.Instance.GameInfo.CurrentPlayer)
		{
			return false;
		}

		//Need to check that the player Dominant after the Meeple is taken back
		Region t_RegionTest = t_Region.CreateDeepCopy(aBoard);
		t_RegionTest.RemoveMeepleFromRegion(aMeepleSlot.MeepleData);
		t_RegionOwners = t_RegionTest.GetRegionOwners();
		return (t_RegionOwners.Count == 1 && t_RegionOwners[0] == MonoSingleton<AsmodeeManager>.Instance.GameInfo.CurrentPlayer);
	}

	static Region GetRegionFromMeepleSlot(MeepleSlot aMeepleSlot, Board aBoard)
	{
		// Resolves the slot's section to its root region, so slots in merged regions give the same
		// object.
		TileSection t_TileSectionRef = Tile.GetSection(aMeepleSlot.TileDataRef, aMeepleSlot.m_AssociatedRegion);
		return aBoard.BoardState.GetRegion( t_TileSectionRef.RegionId ).GetRootRegion();
	}

	public void MoveDragonMeeple(MeepleSlot aDragonSlotDestination)
	{
		if(IsMeReally() == false)
		{
			return;
		}

		// Each non-dragon meeple on the destination tile validates DRAGON_FOOD once, and SACRIFICE
		// too when its owner is the current player. Two meeples eaten count DRAGON_FOOD twice.
		List<MeepleSlot> t_DragonSlotsDestinationMeepleSlotsUsed = aDragonSlotDestination.TileDataRef.GetMeepleSlotsUsed( EMeepleType.None );
		foreach(MeepleSlot t_MeepleSlot in t_DragonSlotsDestinationMeepleSlotsUsed)
		{
			if( t_MeepleSlot.MeepleData != null && t_MeepleSlot.MeepleData.MeepleType != EMeepleType.Dragon )
			{
				ValidateAchievement(AchievementList.DRAGON_FOOD);

				if(t_MeepleSlot.MeepleData.Owner == MonoSingleton<AsmodeeManager>.Instance.GameInfo.CurrentPlayer)
				{
					ValidateAchievement(AchievementList.SACRIFICE);
				}
			}
		}
	}

	public void MoveFairyMeeple(Board aBoard)
	{
		if(IsMeReally() == false)
		{
			return;
		}

		// FAIRY_WINGS counts only while a fairy is on the board.
		if( aBoard.m_Fairy != null )
		{
			ValidateAchievement(AchievementList.FAIRY_WINGS);
		}
	}

	public void GiveStartTurnFairyPoint()
	{
		if(IsMeReally() == false)
		{
			return;
		}
		// Adds 1 per call: a non-zero aValue with aIncrease adds to the saved counter.
		ValidateAchievement(AchievementList.MAGICAL_BODYGUARD, aIncrease:true, aValue:1);
	}

	public void	OnGiveGingerPoint(List<Eppy.Tuple<CarcPlayer, RegionReward>> aRewards)
	{
		Region t_Region = GetRegionFromMeepleSlot(MonoSingleton<GameManager>.Instance.Game.Board.m_Ginger.MeepleSlot, MonoSingleton<GameManager>.Instance.Game.Board).GetRootRegion();
		// Counts followers and big followers owned by the user in the ginger's root region. Three
		// or more give A_TASTY_TREAT. Unlike most hooks, this one is not gated on the current
		// player being the user.
		int t_NbFollower = t_Region._Meeples.Where(x => x.Owner != null && x.Owner.IsMeReally() && (x.MeepleType == EMeepleType.Follower || x.MeepleType == EMeepleType.BigFollower)).Count();
		
		int t_NbFollowerNeeded = 3;
		if ( t_NbFollower >= t_NbFollowerNeeded )
		{
			ValidateAchievement (AchievementList.A_TASTY_TREAT);
		}

		// Finds the user's Ginger-type reward. 10 or more points give PICKING_UP_THE_CRUMBS, and
		// 20 or more also give CRUMB_TASTIC; 15 points give only the first.
		Eppy.Tuple<CarcPlayer, RegionReward> t_myReward = aRewards.Find( (r) => r.Item1 != null && r.Item1.IsMeReally() && r.Item2.m_ScoreType == EScoreType.Ginger );
		if (!ReferenceEquals (t_myReward, null)) 
		{
			int t_NbCrumErarn = 10;
			if(t_myReward.Item2.PointsWon >= t_NbCrumErarn)
			{
				ValidateAchievement (AchievementList.PICKING_UP_THE_CRUMBS);
			}
			
			int t_NbCrumErarn2 = 20;
			if(t_myReward.Item2.PointsWon >= t_NbCrumErarn2)
			{
				ValidateAchievement (AchievementList.CRUMB_TASTIC);
			}
		}
	}

	public void CompleteCastle(List<CarcPlayer> aPlayers, int aTileCount, List<MeepleData> aMeepleList, int aNumberOfShields, int aNumberOfCathedrals)
	{
		// The checks inside this block need the user among the scoring players. The fairy and
		// ginger checks below run whoever scores.
		if(IsOwner(aPlayers) == true)
		{
			ValidateAchievement(AchievementList.UNDER_CONSTRUCTION);

			if( aTileCount >= 10 )
			{
				ValidateAchievement(AchievementList.METROPOLIS);
			}

			if( NotAlone(aMeepleList, aPlayers.Count) == true )
			{
				ValidateAchievement(AchievementList.HOSTILE_TAKEOVER);
			}

			if( aNumberOfCathedrals >= 1)
			{
				ValidateAchievement(AchievementList.PIOUS);
			}

			// Two cathedrals also pass the check above, so they give both PIOUS and
			// CHURCH_AND_STATE.
			if( aNumberOfCathedrals == 2 )
			{
				ValidateAchievement(AchievementList.CHURCH_AND_STATE);
			}
			
			if( aNumberOfShields > 0 )
			{
				ValidateAchievement(AchievementList.SHIELDS_UP);
			}
		}

		// CITY_GODMOTHER adds 3 to the counter for each completed city holding the user's fairy.
		if( aMeepleList.Exists((MeepleData m) => m.MeepleType == EMeepleType.Fairy && m.Owner != null && m.Owner.IsMeReally()) == true )
		{
			ValidateAchievement(AchievementList.CITY_GODMOTHER, aIncrease:true, aValue:3);
		}

		if( aMeepleList.Exists((MeepleData m) => m.MeepleType == EMeepleType.Ginger) == true && IsMeReally() == true )
		{
			ValidateAchievement(AchievementList.GINGERBREAD_HOUSE);
		}
	}

	bool NotAlone(List<MeepleData> aMeepleList, int aNbOwners)
	{
		//The first owner of the meeple is the player gaining the awards
		//The next Onwers of Meeple are the player gaining the awards for agressive behavior
		//The first owner can therefore not get the agressive award

		Dictionary<CarcPlayer, int> t_Owners = new Dictionary<CarcPlayer, int>();
		// Counts the distinct non-null owners of meeples in the city. The result is true when
		// there is more than one owner and more owners than scoring players. Three owners with two
		// scorers give true; two owners with two scorers give false.
		for (int i = 0; i < aMeepleList.Count; ++i) 
		{
			if(aMeepleList[i].Owner == null)
			{
				continue;
			}
			
			if(t_Owners.ContainsKey(aMeepleList[i].Owner) == true)
			{
				t_Owners[aMeepleList[i].Owner] ++;
			}else
			{
				t_Owners.Add(aMeepleList[i].Owner, 1);
			}
		}

		if(t_Owners.Count > 1 && t_Owners.Count > aNbOwners)
		{
			return true;
		}

		return false;
	}

	public void CompleteRoad(List<CarcPlayer> aPlayers, int aTileCount, bool aHasInn)
	{
		// 7 or more tiles add THE_LONG_AND_WINDING_ROAD, and an inn adds BED_AND_BREAKFAST.
		if(IsOwner(aPlayers) == true)
		{
			ValidateAchievement(AchievementList.MAKING_CONNECTIONS);

			if(aTileCount >= 7)
			{
				ValidateAchievement(AchievementList.THE_LONG_AND_WINDING_ROAD);
			}

			if(aHasInn == true)
			{
				ValidateAchievement(AchievementList.BED_AND_BREAKFAST);
			}
		}
	}

	public void CompleteAbbey(List<CarcPlayer> aPlayers)
	{
		if(IsOwner(aPlayers) == true)
		{
			ValidateAchievement(AchievementList.A_HIGHER_CALLING);
		}
	}

	bool IsOwner(List<CarcPlayer> aPlayers)
	{
		// True when any listed player is the user; an empty list gives false.
		for( int i = 0; i < aPlayers.Count; ++i )
		{
			if( aPlayers[i].IsMeReally() == true )
			{
				return true;
			}
		}
		
		return false;
	}

	bool IsMeReally(int aWWWPlayerId = -1)
	{
		// Online, compares the connected player's id with aWWWPlayerId, and -1 means the current
		// player's id; a missing persistence or connected player gives false. Offline, the
		// argument is ignored, and local player 0 counts as the user.
		if(MonoSingleton<AsmodeeManager>.Instance.GameInfo.IsOnline == true)
		{
			if(MonoSingleton<AsmodeeManager>.Instance.DowManager.Persistence != null && MonoSingleton<AsmodeeManager>.Instance.DowManager.Persistence.ConnectedPlayer != null)
			{
				if(aWWWPlayerId == -1)
				{
					aWWWPlayerId = MonoSingleton<AsmodeeManager>.Instance.GameInfo.CurrentPlayer.WWWPlayerID;
				}

				if(MonoSingleton<AsmodeeManager>.Instance.DowManager.Persistence.ConnectedPlayer.w_w_w_id == aWWWPlayerId)
				{
					return true;
				}
			}
		}else
		{
			if(MonoSingleton<AsmodeeManager>.Instance.GameInfo.CurrentPlayer.LocalPlayerID == 0)
			{
				return true;
			}
		}
		return false;
	}

	public void NewGameDone(Dictionary<CarcPlayer, Score> aPlayerScores)
	{
		// Finds the user's player (by connected id online, by local id 0 offline), checks win
		// achievements, a total score of 120 or more, and the field achievements. The river check
		// then runs either way. Online with no connected player, only the river check runs.
		if(MonoSingleton<AsmodeeManager>.Instance.GameInfo.IsOnline == true)
		{
			if(MonoSingleton<AsmodeeManager>.Instance.DowManager.Persistence.ConnectedPlayer != null)
			{
				ValidateOnlineWinner();

				CarcPlayer t_Player = MonoSingleton<AsmodeeManager>.Instance.GameInfo.GetPlayerWithWWWId(MonoSingleton<AsmodeeManager>.Instance.DowManager.Persistence.ConnectedPlayer.w_w_w_id) as CarcPlayer;
				if( aPlayerScores.ContainsKey(t_Player) && aPlayerScores[t_Player].TotalScore >= 120 )
				{
					ValidateAchievement(AchievementList.YOU_ARE_A_WHIZ_ARD);
				}

				FieldOwned(t_Player);
			}
		}else
		{
			ValidateLocalWinner();
			
			CarcPlayer t_Player = MonoSingleton<AsmodeeManager>.Instance.GameInfo.GetPlayerByLocalId(0) as CarcPlayer;
			if( aPlayerScores.ContainsKey(t_Player) && aPlayerScores[t_Player].TotalScore >= 120 )
			{
				ValidateAchievement(AchievementList.YOU_ARE_A_WHIZ_ARD);
			}

			FieldOwned(t_Player);
		}

		PlayWithExtension();
	}

	void FieldOwned(CarcPlayer aPlayer)
	{
		// For each field region, PIG_HERDER is set when any owner who is the user has a pig in the
		// root field; the search stops after the first hit. Each player's number of fields with
		// any of their meeples is also counted.
		Dictionary<CarcPlayer, int> t_PlayerFieldOwnersCount = new Dictionary<CarcPlayer, int>();
		bool t_PlayerOwnFieldRegionWithPig = false;
		
		List<Region> t_AllRegions = MonoSingleton<GameManager>.Instance.Game.Board.BoardState.GetAllRegions();
		for(int i = 0; i < t_AllRegions.Count; ++i)
		{
			if(t_AllRegions[i] is FieldRegion)
			{
				if(t_PlayerOwnFieldRegionWithPig == false)
				{
					List<CarcPlayer>	t_RegionOwners = t_AllRegions[i].GetRegionOwners();
					for(int j = 0; j < t_RegionOwners.Count; ++j)
					{
						if( t_RegionOwners[j].IsMeReally() == true && (t_AllRegions[i] as FieldRegion).HasPigMeepleInRootField(t_RegionOwners[j]) == true )
						{
							t_PlayerOwnFieldRegionWithPig = true;
							break;
						}
					}
				}

				List<CarcPlayer>	t_RegionPlayers = t_AllRegions[i].GetRegionPlayers();
				for(int k = 0; k < t_RegionPlayers.Count; ++k)
				{
					if(t_PlayerFieldOwnersCount.ContainsKey(t_RegionPlayers[k]) == false)
					{
						t_PlayerFieldOwnersCount.Add(t_RegionPlayers[k], 1);
					}else
					{
						t_PlayerFieldOwnersCount[t_RegionPlayers[k]] ++;
					}
				}
			}
		}

		if(t_PlayerOwnFieldRegionWithPig == true)
		{
			ValidateAchievement(AchievementList.PIG_HERDER);
		}

		if(t_PlayerFieldOwnersCount.Count > 0)
		{
			// Sorted by field count, descending. HATCHING_A_PLOT needs the user first with a
			// strictly higher count than second place, or alone. Me 4 and other 3 gives the award;
			// me 3 and other 3 gives none, whichever is sorted first.
			var t_SortDicOnValue = from pair in t_PlayerFieldOwnersCount orderby pair.Value descending select pair;
			List<KeyValuePair<CarcPlayer, int>> t_OrderedList = t_SortDicOnValue.ToList();
			if( t_OrderedList[0].Key.IsMeReally() == true )
			{
				if(t_OrderedList.Count > 1)
				{
					if(t_OrderedList[0].Value > t_OrderedList[1].Value)
					{
						ValidateAchievement(AchievementList.HATCHING_A_PLOT);
					}
				}else
				{
					ValidateAchievement(AchievementList.HATCHING_A_PLOT);
				}
			}
		}
	}

	public void ValidateDoubleTurn(bool hasDoubleTurn)
	{
		// BUILDER counts only for a double turn taken while the current player is the user.
		if( hasDoubleTurn && IsMeReally(-1) == true )
		{
			ValidateAchievement (AchievementList.BUILDER);
		}
	}
    
    public void ValidateResourcesPoints()
    {
        int nbOfType = 0;
        // For each resource type, checks whether the user is among the players who get that type's
        // reward for having the most of it. The inner break stops at the first match, so each type
        // counts at most once. All three types give ULTIMATE_TRADER.
        foreach (ETradersResources aTradersArray in Enum.GetValues(typeof(ETradersResources))) 
        {
            List<Eppy.Tuple<CarcPlayer, RegionReward>> t_RewardByPlayers = GameFlow.GetRegionRewardsForPlayersWithMostResources(aTradersArray);

			for(int j = 0; j < t_RewardByPlayers.Count; ++j)
			{
				if( t_RewardByPlayers[j].Item1.IsMeReally() == true )
				{
                    switch (aTradersArray)
                    {
                        case ETradersResources.Wine:
                            ValidateAchievement(AchievementList.WINE_TRADER);
                            ++nbOfType;
                            break;
                        case ETradersResources.Cloth:
                            ValidateAchievement(AchievementList.CLOTH_TRADER);
                            ++nbOfType;
                            break;
                        case ETradersResources.Grain:
                            ValidateAchievement(AchievementList.WHEAT_TRADER);
                            ++nbOfType;
                            break;
                    }
					break;
				}
			}
        }

        if (nbOfType == 3)
        {
            ValidateAchievement(AchievementList.ULTIMATE_TRADER);
        }
    }

	void PlayWithExtension()
	{
		// Counts whenever the River flag is set in the game's GameVersions.
		if (MonoSingleton<GameManager>.Instance.GameInfo.GameVersions.HasFlag(EGameVersion.River))
		{
			ValidateAchievement(AchievementList.JUST_AROUND_THE_RIVER_BEND);
		}
	}

	public void ValidateOnlineWinner()
	{
		// Every winner is checked, so a tie that includes the user still counts. Three more
		// achievements count only in games that are not private.
		List<CarcPlayer> t_WinnerList = MonoSingleton<GameManager>.Instance.Game.ScoreSystem.GetWinners();
		for (int i = 0; i < t_WinnerList.Count; ++i) 
		{
			if(t_WinnerList[i].IsMeReally() == true)
			{
				ValidateAchievement(AchievementList.HEAR_YE_HEAR_YE);
				
				if(!MonoSingleton<GameManager>.Instance.GameInfo.IsPrivate)
				{
					ValidateAchievement(AchievementList.KNIGHT_IN_SHINING_ARMOR);
					ValidateAchievement(AchievementList.NOBLE_OF_THE_COURT);
					ValidateAchievement(AchievementList.TILE_PRODIGY);
				}
			}
		}
	}

	public void ValidateLocalWinner()
	{
		// Takes the last slot whose player is the user. At least one is needed: with none, the
		// score lookup uses a null key, which a Dictionary rejects.
		Dictionary<int, AsmodeePlayer> t_PlayersBySlotIndex = MonoSingleton<GameManager>.Instance.GameInfo.PlayersBySlotIndex;

		AsmodeePlayer t_CurrentPlayer = null;
		for(int i = 0; i < t_PlayersBySlotIndex.Count; ++i)
		{
			var t_Player = t_PlayersBySlotIndex.ElementAt(i);
			if(t_Player.Value.IsMeReally())
			{
				t_CurrentPlayer = t_Player.Value;
			}
		}

		Dictionary<CarcPlayer, Score> t_PlayerScore = MonoSingleton<GameManager>.Instance.Game.ScoreSystem.GetAllPlayerScore();
		int t_MyScore = t_PlayerScore[ (CarcPlayer)t_CurrentPlayer ].TotalScore;
		
		int t_NumberOfLevel0Opponents = 0;
		int t_NumberOfLevel1Opponents = 0;
		int t_NumberOfLevel2Opponents = 0;
		int t_NumberOfLevel3Opponents = 0;
		// Counts, by level, the AI opponents with a strictly lower score. Each beaten Novice,
		// Intermediate or Advanced AI validates its achievement once, so beating two Novice AIs
		// advances WELCOME_WAGON twice. ROYAL_RUMBLE needs exactly five Expert AIs beaten.
		for(int i = 0; i < t_PlayersBySlotIndex.Count; ++i)
		{
			var t_Player = t_PlayersBySlotIndex.ElementAt(i);
			if(t_Player.Value.Agent is AIAgent)
			{
				int t_PlayerScore2 = t_PlayerScore[(CarcPlayer)t_Player.Value].TotalScore;
				if (t_MyScore > t_PlayerScore2)
				{
					EAILevel t_Level = (t_Player.Value.Agent as AIAgent).AILevel;
					switch (t_Level)
					{
					case EAILevel.Novice:
						t_NumberOfLevel0Opponents++;
						break;
					
					case EAILevel.Intermediate:
						t_NumberOfLevel1Opponents++;
						break;
					
					case EAILevel.Advanced:
						t_NumberOfLevel2Opponents++;
						break;
					
					case EAILevel.Expert:
						t_NumberOfLevel3Opponents++;
						break;
					}
				}
			}
		}
	
		ValidateAIAchievement(AchievementList.WELCOME_WAGON, t_NumberOfLevel0Opponents);
		ValidateAIAchievement(AchievementList.THE_VILLAGE_MEEPLE, t_NumberOfLevel1Opponents);
		ValidateAIAchievement(AchievementList.LOYAL_SUBJECT, t_NumberOfLevel2Opponents);
		//All expert win
		if( t_NumberOfLevel3Opponents == 5 )
		{
			ValidateAchievement(AchievementList.ROYAL_RUMBLE);
		}
	}

	void ValidateAIAchievement(AchievementList aAchievement, int aNumber)
	{
		for(int i = 0; i < aNumber; ++i)
		{
			ValidateAchievement(aAchievement);
		}
	}

	void ValidateAchievement(AchievementList aAchievement, bool aShowNotification = true, bool aIncrease = true, bool aForceToDisplay = false, int aValue = 0)
	{
		// Ignored when the achievement is already done, while the game is loading, off the game's
		// main thread, or while a tutorial manager instance exists. An achievement tied to an
		// expansion also needs that store item to be visible and bought.
		if( 
			m_Data[ (int)aAchievement ].IsDone == true
			|| MonoSingleton<GameManager>.Instance.GameInfo.GameState.IsLoading == true
			|| (MonoSingleton<GameManager>.Instance.Game != null && MonoSingleton<GameManager>.Instance.Game.IsMainThread == false)
			|| LorvaTor.TutorialModule.LHTutorialManager.Instance != null
		)
		{
			return;
		}

		AchievementData t_Achievement = GetData(aAchievement);
		if(t_Achievement.m_ExpansionOwner != EStoreItem.None)
		{
			StoreItem t_StoreItem = MonoSingleton<CarcaStoreDataManager>.Instance.GetStoreItemContainingExpansion(t_Achievement.m_ExpansionOwner);
			IAPStoreData t_Data = MonoSingleton<IglooSaveGameManager>.Instance.DataIAPStore;
			if( !MonoSingleton<CarcaStoreDataManager>.Instance.IsVisibleOnStore(t_StoreItem.Item) || t_Data.IsBuy(t_StoreItem.Item) == false )
			{
				return;
			}
		}

		//Increase Value
		AchievementsData t_AchievementsData = MonoSingleton<IglooSaveGameManager>.Instance.DataAchievements;
		// With aIncrease and aValue 0 the counter goes up by one, with a non-zero aValue it goes
		// up by aValue, and without aIncrease it is set to aValue. Every call saves both locally
		// and to the cloud.
		if(aIncrease == true)
		{
			if(aValue == 0)
			{
				t_AchievementsData.IncrementAchievementGoal(aAchievement);
			}else
			{
				t_AchievementsData.SetAchievementGoal(aAchievement, t_AchievementsData.GetAchievementGoal(aAchievement) + aValue );
			}
			MonoSingleton<IglooSaveGameManager>.Instance.SaveAchievement();
			MonoSingleton<IglooSaveGameManager>.Instance.SaveAchievementCloudData();
		}else
		{
			t_AchievementsData.SetAchievementGoal(aAchievement, aValue);
			MonoSingleton<IglooSaveGameManager>.Instance.SaveAchievement();
			MonoSingleton<IglooSaveGameManager>.Instance.SaveAchievementCloudData();
		}

		//Check If The Achievement is Done
		if(IsAchieved(aAchievement) == true)
		{
			AchievementData t_AchievementData = m_Data[ (int)aAchievement ];
			t_AchievementData.IsDone = true;
			

			if( ( aShowNotification == true && t_AchievementData.m_ShowNotification == true) || aForceToDisplay == true )
			{
				if( !m_AchievementNotificationToShow.Contains( aAchievement ) )
				{
					m_AchievementNotificationToShow.Add( aAchievement );
				}
			}else if( !m_NewAchievement.Contains(t_AchievementData) )
			{
				m_NewAchievement.Add(t_AchievementData);
			}
		}
	}

	bool IsAchieved(AchievementList aAchievement)
	{
		//Check Current Value
		int t_CurrentValue = GetCurrentAchievementValue(aAchievement);

		//Check if Achievement is Done (Goal)
		int t_GoalAchievement = m_Data[ (int)aAchievement ].m_Goal;
		// A goal of 0 is met by the starting counter of 0.
		if( t_CurrentValue >= t_GoalAchievement)
		{
			return true;
		}
		
		return false;
	}

	int GetCurrentAchievementValue(AchievementList aAchievement)
	{
		//Check Current Value
		AchievementsData t_Data = MonoSingleton<IglooSaveGameManager>.Instance.DataAchievements;
		int t_CurrentValue = t_Data.GetAchievementGoal(aAchievement);
		return t_CurrentValue;
	}

	public void ShowAchievementNotification(AchievementData aAchievementData)
	{
		// Requests the online unlock, attaches the notification screen, subscribes to its Closed
		// event and blocks Update until it closes. It is public, so it can also be called without
		// going through the queue.
		if( ApplicationManager.useDebugLog == true)
		{
			UnityEngine.Debug.Log("AchievementManager :: ShowAchievementNotification : aAchievement name = " + aAchievementData.m_Name);
		}

		//Unlock the online award
		Unlockaward(aAchievementData.m_Type.ToString());

		AchievementUnlockedNotification t_AchievementUnlockedNotification = MonoSingleton<allalor.screenmanager.ScreenManager>.Instance.AttachScreen(EScreen.AchievementUnlockedNotification) as AchievementUnlockedNotification;
		t_AchievementUnlockedNotification.Closed += AchievementUnlockedNotification_Closed;
		t_AchievementUnlockedNotification.Initialize(aAchievementData);

		m_IsAchievementNotificationActive = true;
	}

	void AchievementUnlockedNotification_Closed(allalor.screenmanager.ScreenResponse aResponse)
	{
		if( ApplicationManager.useDebugLog == true)
		{
			UnityEngine.Debug.Log("AchievementManager :: AchievementUnlockedNotification_Closed");
		}

		// Unsubscribes, removes the shown achievement's type from the queue (not necessarily the
		// head), and clears the flag so Update can show the next one.
		aResponse.Screen.Closed -= AchievementUnlockedNotification_Closed;
		m_AchievementNotificationToShow.Remove( (aResponse.Screen as AchievementUnlockedNotification).m_AchievementData.m_Type );
		m_IsAchievementNotificationActive = false;
	}

	public void RemoveAchievement(AchievementList aAchievement)
	{
		// The failure listener uses OnAchievementUnlockFail, the same event as unlock failures, so
		// any failure reply on that event ends the removal wait. On success, the local entry is
		// cleared through ResetData(id).
		MonoSingleton<GenericEventManager>.Instance.AddListener<string>(EGlobalEvent.OnAchievementRemovedSuccess, OnAchievementRemovedSuccess);
		MonoSingleton<GenericEventManager>.Instance.AddListener<string>(EGlobalEvent.OnAchievementUnlockFail, OnAchievementRemovedFail);
		MonoSingleton<AsmodeeManager>.Instance.DowManager.RestAPI_RemovecAward(aAchievement.ToString());
	}

	void OnAchievementRemovedSuccess(string aAward)
	{
		MonoSingleton<GenericEventManager>.Instance.RemoveListener<string>(EGlobalEvent.OnAchievementRemovedSuccess, OnAchievementRemovedSuccess);
		MonoSingleton<GenericEventManager>.Instance.RemoveListener<string>(EGlobalEvent.OnAchievementUnlockFail, OnAchievementRemovedFail);
		// The tag is mapped back to its enum value; an unknown tag gives NONE.
		ResetData( GetAchievementListId(aAward) );
	}
	
	void OnAchievementRemovedFail(string aAward)
	{
		MonoSingleton<GenericEventManager>.Instance.RemoveListener<string>(EGlobalEvent.OnAchievementRemovedSuccess, OnAchievementRemovedSuccess);
		MonoSingleton<GenericEventManager>.Instance.RemoveListener<string>(EGlobalEvent.OnAchievementUnlockFail, OnAchievementRemovedFail);
	}

	AchievementList GetAchievementListId(string aAward)
	{
		// Compares aAward with the names of enum values 0 to 45 in order; the first match wins,
		// and no match gives NONE.
		int t_NumberValues = 46;
		for (int i = 0; i < t_NumberValues; ++i) 
		{
			if(((AchievementList)i).ToString() == aAward)
			{
				return (AchievementList)i;
			}
		}
		return AchievementList.NONE;
	}

	public void RetryGetAchievement()
	{
		// Starts a fetch again without clearing state, unlike UpdateAchievement.
		GetAchievement();
	}
}
