using UnityEngine;
using UnityEngine.UI;
using com.zenmerix.@async;
using allalor.screenmanager;
using System.Collections;
using System.Collections.Generic;
using System;
using TMPro;
using RentaBex.Common.Plugin.Utils;
using RentaBex.Common.Plugin.Utils.Extensions;
using LorvaTor.Localization;
using LorvaTor.TutorialModule;

/// <summary>
/// Builds on BaseScreen, whose OnSecureClick, CleanScreen and Wait_CleanScreen it uses for guarded
/// clicks and screen cleanup.
/// </summary>
public class HUDScreen : BaseScreen
{
    #region Public Inspector Var
    [Header("BUTTON")]
    public List<Button> MeepleButtons;
    public Button PauseButton;
    public Button AcceptTilePlacementButton;
    public GameObject ConfirmButton;
    public GameObject CancelButton;
    public GameObject TileButton;
    public GameObject BirdViewButton;
    public GameObject MenuButton;
    public GameObject ResumeButton;
    public GameObject ChatButton;
    public GameObject FieldViewButton;

    [Header("BIRD VIEW")]
    [SerializeField]
    private Toggle mBirdViewToggle;

    [Header("CAMERA")]
    [SerializeField]
    private Camera mCamera;
    public Camera HUDCamera
    {
        get { return mCamera; }
    }

    [Header("NOTIFICATION PANEL")]
    public HudNotification NotificationPanel;

    [Header("DRAGON MOVE PROGRESS PANEL")]
    public HudDragonProgress DragonProgressPanel;

    [Header("OTHERS")]
    public GameObject MeepleParent;
    public GameObject MeepleDispensorParent;
    public GameObject ChatNotif;
    public GameObject GameListNotif;
    public HudResumeGame HudResumeGame;

    [SerializeField]
    private PanelController m_LastChatMessagePanel;
    [SerializeField]
    private LastChatMessage m_LastChatMessage;
    #endregion Public Inspector Var

    #region Public Non Inspector Var

    public Animator EndGamePanel;
    public EMeepleType SelectedType = EMeepleType.None;
    public GameObject HUDPlayersContainer;
    public GameObject HUDPlayerPrefab;
    public GameObject TilePlacement;
    public Button CheckmarkBtn;
    public Image CheckmarkImage;
    public CanvasGroup CanvasGroup;
    public CanvasGroup BackButtonCanvasGroup;
    public TextMeshProUGUI TilesRemainingTxt;
    public TextMeshProUGUI TilesInGameTxt;
    public Image[] MeepleDispensorBackgrounds;
    public GameObject MeepleDispensorSingleBackground;
    public GameObject MeepleDispensorDoubleBackground;
    public GridLayoutGroup MeepleDispensorGridLayout;
    public Animator MeepleDispensorAnimator;
    public List<MeepleDispensorImage> MeepleDispensorImages;
    public GridLayoutGroup MeepleDispenserLayoutGroup;
    #endregion Public Non Inspector Var

    #region Chat Inspector Var
    [Header("CHAT")]
    public Scrollbar m_ChatScrollBar;
    public TextMeshProUGUI m_ChatTex;
    public TMP_InputField m_ChatInput;
    public PanelController m_ChatPanel;
    #endregion

    #region Pop Up Tile Left Inspector Var
    public PopupTilesLeft m_PopupTilesLeft;
    #endregion
    
    public HudCompass m_Compass;
    public Toggle m_ShowRegionToggle;
    public Button m_TileRemainingListButton;
    public GameObject m_WaitConnectionLoading;

    #region Tutorial Inspector Var
    [Header("TUTORIAL")]
    public GameObject m_TutoArrowScore;
    public GameObject m_TutoArrowTile;
    public GameObject m_TutoArrowTileRemainning;
    public GameObject m_TutoArrowMeepleCount;
    public GameObject m_TutoGameBlocker;
    public GameObject m_TutoHand;
    public GameObject m_ConfirmButtonAnchor;
    public GameObject m_FieldButtonAnchor;

    public GameObject m_CanvasTilePreview;
    #endregion

    #region Private Non Inspector Var
    [SerializeField]
    private PlayerAvatar m_PlayerAvatar;
    [SerializeField]
    private int m_MaxNumberOfMeepleForSingleBackground = 3;
    /// <summary>
    /// Null until Initialize runs; holds one entry per id in the game's NextPlayers, keyed by the
    /// player object that events later pass in.
    /// </summary>
    private Dictionary<CarcPlayer,HUDPlayer> HUDPlayers;
    private Tile m_UITile;
    /// <summary>
    /// Set to -1 until the public PlaceUITile first runs; Wait_PlaceUITile places this key again
    /// after the tiles-left popup closes.
    /// </summary>
    private int m_UITileKey = -1;
    /// <summary>
    /// Set by AddMessage so that the next scrollbar change snaps the chat to position 0 once, then
    /// clears itself in OnScrollBarValueChanged.
    /// </summary>
    private bool m_MessageWasJustAdded;
    /// <summary>
    /// True in the tile phase (ShowTile) and false in the meeple phase or at end of game; the popup
    /// methods read it to decide whether they must switch TilePlacement on and off themselves.
    /// </summary>
    private bool m_DisplayHudTile;
    /// <summary>
    /// Seconds left before a lost connection counts as a match error; any negative value means the
    /// countdown is off.
    /// </summary>
    private float mFailsafeTimer = -1f;
    /// <summary>
    /// Bool parameter names on MeepleDispensorAnimator; they must match the animator controller
    /// exactly, because SetBool with an unknown name changes nothing.
    /// </summary>
    private const string SHOW_DISPENSOR_VAR_NAME = "ShowDispensor";
    private const string DISABLE_DISPENSOR_VAR_NAME = "DisableMeeples";

    // Player turn notifications
    private const string LOC_ID_NEXT_PLAYER_TURN_OWN = "UI_HUD/CARC_HUD_INGAME_CHANGE_TURN_OWN";
    /// <summary>
    /// OWN is shown as-is in online games; OTHER goes through string.Format with the player's name,
    /// so its text carries the name placeholder.
    /// </summary>
    private const string LOC_ID_NEXT_PLAYER_TURN_OTHER = "UI_HUD/CARC_HUD_INGAME_CHANGE_TURN_OTHER";
    #endregion Private Non Inspector Var
    /// <summary>
    /// Removes the pause screen if this HUD left one attached, then unsubscribes before the base
    /// teardown runs; DetachListeners checks the game and event manager for null before it touches
    /// them.
    /// </summary>
    protected override void OnDestroy() 
    {
        if (MonoSingleton<ScreenManager>.Instance  != null &&
            MonoSingleton<ScreenManager>.Instance.ScreenExist(EScreen.PauseScreen))
        {
            MonoSingleton<ScreenManager>.Instance.RemoveScreen(EScreen.PauseScreen);
        }
        DetachListeners();

        base.OnDestroy();
    }

    /// <summary>
    /// Coroutine that resets the HUD for a new game. It wires the prefab parts first so later
    /// lookups find their components, keeps the HUD camera off, and clears old panels. It then
    /// creates one panel per turn-order entry, yielding after each instantiation; yielding a plain
    /// object in a Unity coroutine resumes on the next frame, so with four players the panels
    /// appear over four frames. Listeners are attached only once the dictionary is complete,
    /// because AttachListeners subscribes every panel it holds.
    /// </summary>
    public IEnumerator Initialize(List<CarcPlayer> aPlayers)
    {
        WirePrefabParts();
        SetActiveCameraHUD(false);

        OnHideWaitConnection();

        HUDPlayers = new Dictionary<CarcPlayer, HUDPlayer>();
        foreach (Transform child in HUDPlayersContainer.transform)
        {
            // Unity defers Destroy to the end of the frame, so the old children still sit in the
            // container for now; SetAsLastSibling below keeps the new panels after them.
            Destroy(child.gameObject);
        }
        // NextPlayers holds local player ids, and their order sets the panel order. An id listed
        // twice would make Dictionary.Add throw on the second entry.
        for (int index = 0; index < MonoSingleton<GameManager>.Instance.GameInfo.GameState.NextPlayers.Count; ++index)
        {
            int tIndex = MonoSingleton<GameManager>.Instance.GameInfo.GameState.NextPlayers[index];
            CarcPlayer tPlayerRef = MonoSingleton<GameManager>.Instance.GameInfo.GetPlayerByLocalId(tIndex) as CarcPlayer;
            GameObject newObj = Instantiate(HUDPlayerPrefab) as GameObject;
            yield return newObj;
            // SetParent without a worldPositionStays argument keeps the world transform, which is
            // why scale and the anchored Z are reset right after.
            newObj.transform.SetParent(HUDPlayersContainer.transform);
            newObj.transform.SetAsLastSibling();
            newObj.transform.localScale = Vector3.one;
            RectTransform rt = newObj.GetComponent<RectTransform>();
            rt.anchoredPosition3D = new Vector3(rt.anchoredPosition3D.x, rt.anchoredPosition3D.y, 0);
            HUDPlayer hudPlayer = newObj.GetComponent<HUDPlayer>();
            hudPlayer.SetPlayer(tPlayerRef);
            HUDPlayers.Add(tPlayerRef, hudPlayer);
        }

        // Both counters start at the board's total; from then on the remaining count changes only
        // through SetRemainingNumberOfTiles.
        SetTotalNumberOfTiles(MonoSingleton<GameManager>.Instance.Game.Board.TotalGameTiles);
        SetRemainingNumberOfTiles(MonoSingleton<GameManager>.Instance.Game.Board.TotalGameTiles);

        AttachListeners();

        SetMeeples();

		// ShowTile re-reads the loading state for the camera, hides the dispenser and marks the
		// tile phase, so the HUD opens on tile placement.
		ShowTile();

        ShowConfirm(false);

        m_Compass.SetCompass(MonoSingleton<GameManager>.Instance.CamTarget.CameraGamePlay);

        InitChat();

        // The field-view toggle and the remaining-tiles list button stay visible but can only be
        // clicked when their game option is on.
        m_ShowRegionToggle.interactable = MonoSingleton<GameManager>.Instance.GameInfo.IsOptionEnabled(EGameOption.Fields);
        m_TileRemainingListButton.interactable = MonoSingleton<GameManager>.Instance.GameInfo.IsOptionEnabled(EGameOption.TileRemainingList);


        if (MonoSingleton<IglooSaveGameManager>.Instance.DataGamePrefs.m_2DCameraActivated)
        {
            mBirdViewToggle.isOn = true;
        }

        if (HudResumeGame == null && ApplicationManager.useDebugLog)
        {
            Debug.LogError("HUDScreen::Initialize HudResumeGame ref is null");
        }
    }

    /// <summary>
    /// The parts the screen's prefab holds: the buttons, the connection animation, the resume panel's
    /// canvas group, the closed tiles-left popup, the closed chat panel with the in-game chat, the
    /// compass with no target, and a player panel whose counters read 0 and whose inventory has the
    /// meeples of every version.
    /// </summary>
    private void WirePrefabParts()
    {
        // InitChat, the end-of-game setup and the confirm/cancel helpers call
        // GetComponent<Button>() on these objects, so those calls depend on this loop having run.
        foreach (GameObject tButton in new GameObject[] { ChatButton, ResumeButton, MenuButton, ConfirmButton, CancelButton })
        {
            tButton.AddComponent<Button>();
        }
        // The meeple buttons, by EMeepleType up to the fairy's.
        while (MeepleButtons.Count <= (int)EMeepleType.Fairy)
        {
            MeepleButtons.Add(new GameObject("MeepleButton").AddComponent<Button>());
        }
        m_WaitConnectionLoading.AddComponent<Animator>();
        HudResumeGame.gameObject.AddComponent<CanvasGroup>();
        m_PopupTilesLeft.gameObject.SetActive(false);
        m_ChatPanel.gameObject.AddComponent<ChatController>().m_IsInGameChat = true;
        m_ChatPanel.gameObject.SetActive(false);
        m_Compass.RemoveCompass();
        // Instantiate copies components, so every panel Initialize creates from this prefab
        // carries this HUDPlayer and the inventory entries added below.
        HUDPlayer tPanel = HUDPlayerPrefab.AddComponent<HUDPlayer>();
        tPanel.MeepleNumberTxt.text = tPanel.PointsNumberTxt.text = "0";
        // A meeple button (indexed by meeple type) and an inventory entry (shown for the game's
        // versions) per meeple type.
        foreach (EMeepleType tType in Enum.GetValues(typeof(EMeepleType)))
        {
            GameObject tButton = new GameObject(tType + "Button");
            tButton.transform.SetParent(transform, false);
            tButton.SetActive(false);
            MeepleButtons.Add(tButton.AddComponent<Button>());
            MeepleInventoryStructure tEntry = new MeepleInventoryStructure() { m_Type = tType, m_MeepleObj = new GameObject(tType.ToString()) };
            tEntry.m_Text = tEntry.m_MeepleObj.AddComponent<TextMeshProUGUI>();
            tEntry.m_Image = tEntry.m_MeepleObj.AddComponent<Image>();
            tEntry.m_MeepleObj.transform.SetParent(tPanel.m_PlayerMeepleInventory.transform);
            tEntry.m_MeepleObj.SetActive(false);
            tPanel.m_PlayerMeepleInventory.m_List.Add(tEntry);
        }
    }

    /// <summary>
    /// In unit-test runs, optionally turns on the field view and the bird view once the first tile
    /// is down, then starts the base class's delayed screen cleanup.
    /// </summary>
    public void FirstTilePlaced()
    {
        if (MonoSingleton<UnitTestManager>.Instance.UnitTestStarted)
        {
            if (MonoSingleton<UnitTestManager>.Instance.DisplayField)
            {
                OnPressRegionViewerBtn();
            }
            if (MonoSingleton<UnitTestManager>.Instance.UseBirdView)
            {
                OnBirdViewpressed();
            }
        }
        StartCoroutine(Wait_CleanScreen());
    }

    /// <summary>
    /// Makes sure the background screen is attached and removes the short animation and intro
    /// screens, whatever the base cleanup left behind.
    /// </summary>
    protected override void CleanScreen()
    {
        base.CleanScreen();
        if (!MonoSingleton<ScreenManager>.Instance.ScreenExist(EScreen.BackGround))
        {
            MonoSingleton<ScreenManager>.Instance.AttachScreen(EScreen.BackGround);
        }
        MonoSingleton<ScreenManager>.Instance.RemoveAllScreen(new List<EScreen>() { EScreen.GoldenMeepleScreen, EScreen.AbbotAnimScreen, EScreen.GingerAnimScreen, EScreen.DragonIntroScreen });
    }

    /// <summary>
    /// Plays the end panel's "Show" trigger; the sound is skipped when no SoundManager instance
    /// exists.
    /// </summary>
    public void StartEndPanel()
    {
        EndGamePanel.SetTrigger("Show");
        if (MonoSingleton<SoundManager>.Instance)
        {
            MonoSingleton<SoundManager>.Instance.PlaySound(ESFXs.ChatOpen);
        }
    }

    /// <summary>
    /// Freezes the HUD for end of game but leaves it visible: no raycasts, no current-player
    /// highlight, no menu, chat or resume buttons, and no further game or chat events.
    /// </summary>
    public void SetupHUDForEndOfGame()
    {
        DisableRegionViewer();
        CanvasGroup.blocksRaycasts = CanvasGroup.interactable = false;
        m_DisplayHudTile = false;
        RemoveCurrentPlayerFXs();
        ResumeButton.GetComponent<Button>().interactable = false;
        ChatButton.GetComponent<Button>().interactable = false;
        MenuButton.GetComponent<Button>().interactable = false;
        // The popup only closes if OnPressHidePopupTilesLeft's guards pass, so while loading, or
        // with the HUD camera off, the popup stays open.
        OnPressHidePopupTilesLeft();
		
        DetachListeners();
    }
	
    /// <summary>
    /// Same shutdown as SetupHUDForEndOfGame but also makes the HUD fully transparent and hides the
    /// tile placement area; unlike it, this leaves the tiles-left popup as it is.
    /// </summary>
    public void HideAndDeactivateForEndGame()
    {
        DisableRegionViewer();
        CanvasGroup.alpha = 0f;        
        CanvasGroup.blocksRaycasts = CanvasGroup.interactable = false;
        TilePlacement.SetActive(false);
        m_DisplayHudTile = false;
        RemoveCurrentPlayerFXs();
        ResumeButton.GetComponent<Button>().interactable = false;
        ChatButton.GetComponent<Button>().interactable = false;
        MenuButton.GetComponent<Button>().interactable = false;
        DetachListeners();
    }

    #region Listeners
    /// <summary>
    /// Chat and connection events are registered only for online games. Game events are always
    /// registered. Every panel in HUDPlayers gets its cycle event, so this must follow the loop in
    /// Initialize.
    /// </summary>
    private void AttachListeners()
    {
        if (MonoSingleton<GameManager>.Instance.GameInfo.IsOnline)
        {
            MonoSingleton<GenericEventManager>.Instance.AddListener<ChatHistoryEntry>(EGlobalEvent.OnGameChatMessage, OnReceiveInGameChatMessage);
            MonoSingleton<GenericEventManager>.Instance.AddListener(EGlobalEvent.OnDisconnectedFromServerEvent, OnDisplayWaitConnection);
            MonoSingleton<GenericEventManager>.Instance.AddListener(EGlobalEvent.OnAsyncConnectedEvent, OnHideWaitConnection);
        }
        MonoSingleton<GameManager>.Instance.Game.ScoreSystem.OnPlayerScoreModified += OnPlayerScoreModified;
        // Two handlers on the same event run in the order they were added: the highlight moves
        // first, then OnNewPlayerTurn shows the notice and the abbot compass.
        MonoSingleton<GameManager>.Instance.GameInfo.OnCurrentPlayerChanged += OnCurrentPlayerChanged;
        MonoSingleton<GameManager>.Instance.GameInfo.OnCurrentPlayerChanged += OnNewPlayerTurn;
        MonoSingleton<GameManager>.Instance.GameInfo.OnDoubleTurn += OnDoubleTurn;
        MonoSingleton<GameManager>.Instance.GameInfo.OnGingerMeeplePlacement += OnGingerMeeplePlacement;
        foreach (HUDPlayer player in HUDPlayers.Values)
        {
            player.OnPressCycleAllHudPlayerPanelsEvent += CycleAllHudPlayerPanels;
        }
    }

    /// <summary>
    /// Removing a handler that was never added is a no-op for C# events, so this can run both at
    /// end of game and again in OnDestroy.
    /// </summary>
    private void DetachListeners()
    {
        if (MonoSingleton<GameManager>.Instance.Game != null)
        {
            if (MonoSingleton<GameManager>.Instance.Game.ScoreSystem != null)
            {
                MonoSingleton<GameManager>.Instance.Game.ScoreSystem.OnPlayerScoreModified -= OnPlayerScoreModified;
            }
            if (MonoSingleton<GameManager>.Instance.GameInfo != null)
            {
                MonoSingleton<GameManager>.Instance.GameInfo.OnCurrentPlayerChanged -= OnCurrentPlayerChanged;
                MonoSingleton<GameManager>.Instance.GameInfo.OnCurrentPlayerChanged -= OnNewPlayerTurn;
                MonoSingleton<GameManager>.Instance.GameInfo.OnDoubleTurn -= OnDoubleTurn;
                MonoSingleton<GameManager>.Instance.GameInfo.OnGingerMeeplePlacement -= OnGingerMeeplePlacement;
            }
        }
        if (MonoSingleton<GenericEventManager>.Instance != null)
        {
            MonoSingleton<GenericEventManager>.Instance.RemoveListener<ChatHistoryEntry>(EGlobalEvent.OnGameChatMessage, OnReceiveInGameChatMessage);
            MonoSingleton<GenericEventManager>.Instance.RemoveListener(EGlobalEvent.OnDisconnectedFromServerEvent, OnDisplayWaitConnection);
            MonoSingleton<GenericEventManager>.Instance.RemoveListener(EGlobalEvent.OnAsyncConnectedEvent, OnHideWaitConnection);
        }
        foreach (HUDPlayer player in HUDPlayers.Values)
        {
            player.OnPressCycleAllHudPlayerPanelsEvent -= CycleAllHudPlayerPanels;
        }
    }
    #endregion

    #region Players score
    /// <summary>
    /// Last player passed to OnCurrentPlayerChanged; null until the first turn change, and used
    /// again when the tiles-left popup closes.
    /// </summary>
    private CarcPlayer m_CurrentPlayer;
    /// <summary>
    /// Clears the double-turn marker that OnDoubleTurn set on the previous player's panel, stores
    /// the new player, and highlights only that player's panel. While the tiles-left popup is open
    /// the highlight is skipped; closing the popup calls this again with the stored player to
    /// restore it.
    /// </summary>
    private void OnCurrentPlayerChanged(AsmodeePlayer aNewCurrentPlayer)
    {
        if(m_CurrentPlayer != null)
        {
            HUDPlayers[m_CurrentPlayer].SetActiveDoubleTurnIndicator(false);
        }

        m_CurrentPlayer = (CarcPlayer)aNewCurrentPlayer;
		
		if(!m_PopupTilesLeft.gameObject.activeSelf)
		{
			// The keys are copied to a list before the loop, so the panels are called from a
			// snapshot of the dictionary's keys.
			List<CarcPlayer> tKeys = HUDPlayers.Keys.ToList();
			for(int i = 0; i < tKeys.Count; i++)
			{
				HUDPlayers[tKeys[i]].SetCurrentPlayer(tKeys[i] == m_CurrentPlayer);
			}
		}
    }

    /// <summary>
    /// Turns off the current-player highlight on every panel; used while the popup is open and at
    /// end of game.
    /// </summary>
    public void RemoveCurrentPlayerFXs()
    {
        foreach (KeyValuePair<CarcPlayer, HUDPlayer> kvp in HUDPlayers)
        {
            kvp.Value.SetCurrentPlayer(false);
        }
    }
    #endregion Players score

    #region Popup Tiles left
    /// <summary>
    /// Which info page every player panel shows; CycleAllHudPlayerPanels advances it and pushes it
    /// to all panels together so they stay on the same page.
    /// </summary>
    private EHudPlayerPanelTypes m_CurrentlyOpenedPlayerPanelType;
    public EHudPlayerPanelTypes CurrentlyOpenedPlayerPanelType
    {
        get { return m_CurrentlyOpenedPlayerPanelType; }
    }

    public void SetTotalNumberOfTiles(int aTotalNumberOfTiles)
    {
        TilesInGameTxt.text = aTotalNumberOfTiles.ToString();
    }
    public void SetRemainingNumberOfTiles(int aRemainingNumberOfTiles)
    {
        TilesRemainingTxt.text = aRemainingNumberOfTiles.ToString();
    }

    #endregion


    #region Meeple Dispensor
    /// <summary>
    /// Sets up the dispenser for the current player. Images whose type the player owns get their
    /// amount; those not shared are also tinted in the player's colour, while shared ones keep
    /// their own colour. The first placeable type is then pre-selected, the backgrounds are tinted
    /// and the show animation starts.
    /// </summary>
    public void ShowMeepleDispensor()
    {
        CarcPlayer tCarcPlayer = (CarcPlayer)MonoSingleton<GameManager>.Instance.GameInfo.CurrentPlayer;
        foreach (MeepleDispensorImage meepleDispImg in MeepleDispensorImages)
        {
            MeepleQuantity tMeepleQty;
            // A type missing from MeeplesLeft leaves tMeepleQty null, so that image keeps its
            // previous colour and amount.
            tCarcPlayer.MeeplesLeft.TryGetValue(meepleDispImg.MeepleType, out tMeepleQty);
            if (tMeepleQty != null)
            {
                if (!tMeepleQty.IsShared)
                {
                    meepleDispImg.MeepleImage.color = tCarcPlayer.PlayerColor;
                }

                UpdateMeepleDispensorAmounts(meepleDispImg.MeepleType, tCarcPlayer.MeeplesLeft[meepleDispImg.MeepleType]);
            }
        }

        // Cleared so that OnPressMeepleBtn sees a change and runs its selection logic. When
        // FirstMeepleTypeAvaible returns None, the value is unchanged and only OnMeepleSelected
        // fires.
        SelectedType = EMeepleType.None;
        EMeepleType tFirstValidMeepleType = FirstMeepleTypeAvaible();
        OnPressMeepleBtn((int)tFirstValidMeepleType);

        foreach (Image bg in MeepleDispensorBackgrounds)
        {
            bg.color = tCarcPlayer.PlayerColor;
        }

        // The count-change subscription on the current player is undone by HideMeepleDispensor,
        // which removes it from whoever is current at that moment, so the current player must not
        // change between the two calls; showing twice without hiding adds the handler twice.
        MeepleDispensorAnimator.SetBool(SHOW_DISPENSOR_VAR_NAME, true);

        ((CarcPlayer)MonoSingleton<GameManager>.Instance.GameInfo.CurrentPlayer).OnMeepleNumberCountChanged += UpdateMeepleDispensorAmounts;
    }

    /// <summary>
    /// Picks the type to pre-select. Candidates follow MeepleDispensorImages order, must be owned
    /// with a count above zero, and exclude the fairy. The first candidate that can go on a free
    /// slot of the board's current tile wins. Example: no followers left and two abbots, with an
    /// abbot-compatible free slot, gives Abbot. With no candidate, or none placeable, it returns
    /// None.
    /// </summary>
    private EMeepleType FirstMeepleTypeAvaible()
    {
        CarcPlayer tCarcPlayer = (CarcPlayer)MonoSingleton<GameManager>.Instance.GameInfo.CurrentPlayer;
        Tile tTile = MonoSingleton<GameManager>.Instance.Game.Board.CurrentTile;
        List<EMeepleType> tValidMeepleType = new List<EMeepleType>();
        for (int i = 0; i < MeepleDispensorImages.Count; i++)
        {
            if(tCarcPlayer.MeeplesLeft.ContainsKey(MeepleDispensorImages[i].MeepleType)
                && tCarcPlayer.MeeplesLeft[MeepleDispensorImages[i].MeepleType] > 0
                && MeepleDispensorImages[i].MeepleType != EMeepleType.Fairy)
            {
                tValidMeepleType.Add(MeepleDispensorImages[i].MeepleType);
            }
        }

        if (tValidMeepleType.Count == 0)
        {
            return EMeepleType.None;
        }

        List<MeepleSlot> tMeepleSlotSharedField = new List<MeepleSlot>();
        List<MeepleSlot> tMeepleSlotNotShared = new List<MeepleSlot>();

        // GetFreeMeepleSlot returns the free slots and also fills the two ref lists with
        // shared-field and non-shared slots, which CanPlaceMeeple then uses to check each type.
        List<MeepleSlot> tMeepleSlotFree = Tile.GetFreeMeepleSlot(tTile.m_TileData, MonoSingleton<GameManager>.Instance.Game.Board, ref tMeepleSlotSharedField, ref tMeepleSlotNotShared);

        for (int i = 0; i < tValidMeepleType.Count; i++)
        {
            if(Tile.CanPlaceMeeple(tValidMeepleType[i], tMeepleSlotFree, tMeepleSlotSharedField, tMeepleSlotNotShared))
            {
                return tValidMeepleType[i];
            }
        }

        return EMeepleType.None;
    }

    /// <summary>
    /// Handles both the initial fill and the player's count-change event. Each image of the type
    /// shows its number only when the quantity is not shared; for shared quantities the number is
    /// hidden and its text is left as it was.
    /// </summary>
    public void UpdateMeepleDispensorAmounts(EMeepleType aType, MeepleQuantity aAmount)
    {
        foreach (MeepleDispensorImage meepleDispImg in MeepleDispensorImages)
        {
            if (meepleDispImg.MeepleType == aType)
            {
                meepleDispImg.NumberTxt.gameObject.SetActive(!aAmount.IsShared);
                if (!aAmount.IsShared)
                {
                    meepleDispImg.NumberTxt.text = aAmount.Quantity + string.Empty;
                }
            }
        }
    }

    private void DesableButton(EMeepleType aType)
    {
    }

    /// <summary>
    /// Resets both animator bools, so a dispenser disabled with DisableMeepleSispensorMeeples comes
    /// back enabled the next time it shows. The unsubscribe is skipped when there is no current
    /// player.
    /// </summary>
    public void HideMeepleDispensor()
    {
        MeepleDispensorAnimator.SetBool(SHOW_DISPENSOR_VAR_NAME, false);
        MeepleDispensorAnimator.SetBool(DISABLE_DISPENSOR_VAR_NAME, false);
        if (MonoSingleton<GameManager>.Instance.GameInfo.CurrentPlayer != null)
        {
            ((CarcPlayer)MonoSingleton<GameManager>.Instance.GameInfo.CurrentPlayer).OnMeepleNumberCountChanged -= UpdateMeepleDispensorAmounts;
        }
    }   

    /// <summary>
    /// Only sets the animator flag; the next HideMeepleDispensor clears it again.
    /// </summary>
    public void DisableMeepleSispensorMeeples(bool disabled)
    {
        MeepleDispensorAnimator.SetBool(DISABLE_DISPENSOR_VAR_NAME, disabled);
    }
    #endregion Meeple Dispensor

    #region HUD Player Processing
    /// <summary>
    /// Passes the same lock flag to every player panel.
    /// </summary>
    public void LockAllPlayersHudInput(bool aLockInput)
    {
        foreach (HUDPlayer player in HUDPlayers.Values)
        {
            player.LockInput(aLockInput);
        }
    }
    #endregion //Player Processing

    #region UI Button
    /// <summary>
    /// Ignored while loading, with the HUD camera off, once the end-game sequence has started, or
    /// when either tutorial manager refuses the pause menu. Inside the guarded click it opens the
    /// pause screen only if none exists yet: it logs the screen display, turns off multi-touch,
    /// attaches the pause screen, plays a sound and dispatches OnPauseClicked with true.
    /// </summary>
    public void OnPressPauseBtn()
    {
		if(MonoSingleton<GameManager>.Instance.GameInfo.GameState.IsLoading)
		{
			return;
		}

        if (!mCamera.isActiveAndEnabled)
        {
            return;
        }

        if (MonoSingleton<GameManager>.Instance.Game != null && MonoSingleton<GameManager>.Instance.Game.EndGameSequenceStarted)
        {
            // do not launch pause menu if we are at the end of the game
            return;
        }

        if (MonoSingleton<GameManager>.Instance.GameInfo != null)
        {
            if ((TutorialManager.Instance != null && !TutorialManager.Instance.CanOpenPauseMenu())
                || (LHTutorialManager.Instance != null && !LHTutorialManager.Instance.CanOpenPauseMenu()))
            {
                return;
            }
        }

        OnSecureClick(() =>
        {
            if (MonoSingleton<ScreenManager>.Instance.GetScreen(EScreen.PauseScreen) == null)
            {
                MonoSingleton<AmplitudeManager>.Instance.ScreenDisplay(AmplitudeContext.game, AmplitudeScreen.InGame, EScreen.PauseScreen, AmplitudeNavAction.pause);

                Input.multiTouchEnabled = false;

                MonoSingleton<ScreenManager>.Instance.AttachScreen(EScreen.PauseScreen);
                MonoSingleton<SoundManager>.Instance.PlaySound(ESFXs.OptionsOpen);
                MonoSingleton<GenericEventManager>.Instance.Dispatch(EGlobalEvent.OnPauseClicked, true);
            }
        });
    }

    /// <summary>
    /// Toggles the in-game chat. Opening it also hides the unread marker, closes the last-message
    /// preview and sets the scrollbar to 0, the same position AddMessage snaps to.
    /// </summary>
    public void OnPressChatButton()
    {
		if(MonoSingleton<GameManager>.Instance.GameInfo.GameState.IsLoading)
		{
			return;
		}

        if(!mCamera.isActiveAndEnabled)
        {
            return;
        }

        OnSecureClick(() =>
        {
            if (!m_ChatPanel.IsOpen())
            {
                MonoSingleton<AmplitudeManager>.Instance.ScreenDisplay(AmplitudeContext.game, AmplitudeScreen.not_applicable, EScreen.InGame, AmplitudeNavAction.open_chat_ingame);

                MonoSingleton<SoundManager>.Instance.PlaySound(ESFXs.ChatOpen);
                m_ChatPanel.OpenPanel();
                if (ChatNotif.activeInHierarchy)
                {
                    ChatNotif.SetActive(false);
                }
                if (m_LastChatMessagePanel.IsOpen())
                {
                    m_LastChatMessagePanel.ClosePanel();
                }
                m_ChatScrollBar.value = 0f;
            }
            else
            {
                MonoSingleton<AmplitudeManager>.Instance.ScreenDisplay(AmplitudeContext.game, AmplitudeScreen.not_applicable, EScreen.InGame, AmplitudeNavAction.close_chat_ingame);

                m_ChatPanel.ClosePanel();
            }
        });
    }

    /// <summary>
    /// Closes the chat panel if it is open before showing the resume panel, so the two are never
    /// open together after this click.
    /// </summary>
    public void OnPressResumeGameButton()
    {
		if(MonoSingleton<GameManager>.Instance.GameInfo.GameState.IsLoading)
		{
			return;
		}

        if (!mCamera.isActiveAndEnabled)
        {
            return;
        }

        OnSecureClick(() =>
        {
            if (m_ChatPanel.IsOpen())
            {
                m_ChatPanel.ClosePanel();
            }

            HudResumeGame.OnShowClick();
        });
    }

    /// <summary>
    /// Takes the meeple type as an int so it can be bound to UI buttons. A new type hands back the
    /// meeple the agent holds of the old type, updates the selection highlights and tells the game
    /// flow which type to use. The game flow gets None when the player has fewer than one of the
    /// chosen type.
    /// </summary>
    public void OnPressMeepleBtn(int aMeepleTypeValue)
    {
		if(MonoSingleton<GameManager>.Instance.GameInfo.GameState.IsLoading)
		{
			return;
		}

        if(!mCamera.isActiveAndEnabled)
        {
            return;
        }
		
        if ((EMeepleType)aMeepleTypeValue != SelectedType)
        {
            CarcAgent player = (CarcAgent)MonoSingleton<GameManager>.Instance.GameInfo.CurrentPlayer.Agent;
            // Only a held meeple of the previously selected type is returned; a held meeple of any
            // other type stays with the agent.
            if (player.m_CurMeeple != null && player.m_CurMeeple.MeepleType == SelectedType)
            {
                player.ReturnCurrentMeeple();
            }

            DisplayMeeple(false);
            SelectedType = (EMeepleType)aMeepleTypeValue;
            DisplayMeeple(true);
            
            bool tActiveSelected;
            for (int i = 0; i < MeepleDispensorImages.Count; ++i)
            {
                tActiveSelected = MeepleDispensorImages[i].MeepleType == SelectedType;
                // Animators on inactive objects are skipped, so a hidden button's highlight can
                // fall out of step until its next selection change.
                if (MeepleDispensorImages[i].MeepleButtonAnimator.isActiveAndEnabled)
                {
                    MeepleDispensorImages[i].MeepleButtonAnimator.Selected = tActiveSelected;
                }
            }

            // Example: pressing the builder button with 0 builders left still highlights the
            // builder image above, but SelectedType ends as None and ChooseMeepleType receives
            // None. The indexer throws if the type is missing from MeeplesLeft.
            if (((CarcPlayer)MonoSingleton<GameManager>.Instance.GameInfo.CurrentPlayer).MeeplesLeft[SelectedType] < 1)
            {
                SelectedType = EMeepleType.None;
            }
            MonoSingleton<GameManager>.Instance.Game.GameFlow.ChooseMeepleType(SelectedType, player);
        }

        // Fires even when the pressed type equals the current selection.
        if (OnMeepleSelected != null)
        {
            OnMeepleSelected();
        }
    }

    /// <summary>
    /// Optional callback run after every accepted meeple button press, changed selection or not.
    /// </summary>
    public Action OnMeepleSelected;

    /// <summary>
    /// After the game flow cancels the placement, the abbot compass score is refreshed, since the
    /// abbot's region score may differ now.
    /// </summary>
    public void OnPressCancelMeeple()
    {
		if(MonoSingleton<GameManager>.Instance.GameInfo.GameState.IsLoading)
		{
			return;
		}

        if(!mCamera.isActiveAndEnabled)
        {
            return;
        }

        MonoSingleton<GameManager>.Instance.Game.GameFlow.CancelPlaceMeeple();
        UpdateCompassAbbotScore(m_CurrentPlayer);
    }

    /// <summary>
    /// Confirms the pending placement through the game flow, then refreshes the abbot compass score
    /// for the player stored as current.
    /// </summary>
    public void OnPressCheckBtn()
    {
		if(MonoSingleton<GameManager>.Instance.GameInfo.GameState.IsLoading)
		{
			return;
		}

        if(!mCamera.isActiveAndEnabled)
        {
            return;
        }

        MonoSingleton<GameManager>.Instance.Game.GameFlow.ConfirmPlacement();
        UpdateCompassAbbotScore(m_CurrentPlayer);
    }

    /// <summary>
    /// Does nothing unless the Fields option is on; otherwise it dispatches the click event, flips
    /// the game's region-viewer flag and redraws the regions.
    /// </summary>
    public void OnPressRegionViewerBtn()
    {
		if(MonoSingleton<GameManager>.Instance.GameInfo.GameState.IsLoading)
		{
			return;
		}

        if(!mCamera.isActiveAndEnabled)
        {
            return;
        }

        if (MonoSingleton<GameManager>.Instance.GameInfo.IsOptionEnabled(EGameOption.Fields))
        {
            MonoSingleton<GenericEventManager>.Instance.Dispatch(EGlobalEvent.OnFieldViewerClick);
            MonoSingleton<GameManager>.Instance.Game.RegionViewerActive = !MonoSingleton<GameManager>.Instance.Game.RegionViewerActive;
            MonoSingleton<SoundManager>.Instance.PlaySound(ESFXs.Eye);
            UpdateRegionViewer();
        }
    }

    /// <summary>
    /// Linear search by each panel's Player rather than a dictionary lookup; returns null when no
    /// panel shows that player.
    /// </summary>
    public HUDPlayer GetCarcPlayerHUD(CarcPlayer aPlayer)
    {
        foreach (HUDPlayer player in HUDPlayers.Values)
        {
            if (aPlayer == player.Player)
            {
                return player;
            }
        }
        return null;
    }

    /// <summary>
    /// Moves every panel to the next info page. The Resource page is skipped when the COMMERCE
    /// version is absent: if Next() lands on Resource, Next() is applied once more.
    /// </summary>
    public void CycleAllHudPlayerPanels()
    {
		if(MonoSingleton<GameManager>.Instance.GameInfo.GameState.IsLoading)
		{
			return;
		}

        if (!mCamera.isActiveAndEnabled)
        {
            return;
        }

        m_CurrentlyOpenedPlayerPanelType = m_CurrentlyOpenedPlayerPanelType.Next();
        if (m_CurrentlyOpenedPlayerPanelType == EHudPlayerPanelTypes.Resource)
        {
            if (!MonoSingleton<GameManager>.Instance.GameInfo.GameVersions.HasFlag(MaskFlag.COMMERCE))
            {
                m_CurrentlyOpenedPlayerPanelType = m_CurrentlyOpenedPlayerPanelType.Next();
            }
        }

        foreach (HUDPlayer player in HUDPlayers.Values)
        {
            player.DisplayPanelType(m_CurrentlyOpenedPlayerPanelType);
        }
    }

    /// <summary>
    /// Hides and disables the HUD and its back button, blocks camera input and brings up the
    /// scoreboard's canvas group; ShowScoreboardHUD brings the HUD canvases back.
    /// </summary>
    public void OnPressBackToScoreboardBtn()
    {
        MonoSingleton<GameManager>.Instance.CamTarget.DisableUserInput();

        CanvasGroup.alpha = 0;
        CanvasGroup.blocksRaycasts = CanvasGroup.interactable = false;

        BackButtonCanvasGroup.alpha = 0;
        BackButtonCanvasGroup.blocksRaycasts = BackButtonCanvasGroup.interactable = false;

        MonoSingleton<GameManager>.Instance.Game.m_ScoreboardScreen.CanvasGroup.alpha = 1;
        MonoSingleton<GameManager>.Instance.Game.m_ScoreboardScreen.CanvasGroup.interactable = 
            MonoSingleton<GameManager>.Instance.Game.m_ScoreboardScreen.CanvasGroup.blocksRaycasts = true;
    }

    /// <summary>
    /// Restores both HUD canvas groups; it does not hide the scoreboard or give camera input back.
    /// </summary>
    public void ShowScoreboardHUD()
    {
        CanvasGroup.alpha = 1;
        CanvasGroup.blocksRaycasts = CanvasGroup.interactable = true;

        BackButtonCanvasGroup.alpha = 1;
        BackButtonCanvasGroup.blocksRaycasts = BackButtonCanvasGroup.interactable = true;
    }
    
    /// <summary>
    /// Returns early when the viewer is already off, so no region refresh runs for nothing.
    /// </summary>
    public void DisableRegionViewer()
    {
        if (!MonoSingleton<GameManager>.Instance.Game.RegionViewerActive)
        {
            return;
        }
        MonoSingleton<GameManager>.Instance.Game.RegionViewerActive = false;
        UpdateRegionViewer();
    }

    public void OnBirdViewpressed()
    {
        MonoSingleton<GameManager>.Instance.CamTarget.SetBirdView();
    }

    /// <summary>
    /// Enables the checkmark button and shows its image; DeactivateCheckmarkButton undoes both.
    /// </summary>
    public void ActivateCheckmarkButton()
    {
        CheckmarkBtn.interactable = true;
        CheckmarkImage.gameObject.SetActive(true);
    }

    public void DeactivateCheckmarkButton()
    {
        CheckmarkBtn.interactable = false;
        CheckmarkImage.gameObject.SetActive(false);
    }
    #endregion UI Button

    #region Chat

    /// <summary>
    /// Reads the trimmed text of m_ChatTex; whitespace-only text is written back trimmed to empty
    /// and nothing is sent. After sending, both the displayed text and the input field are cleared.
    /// Update calls this on every Return or keypad Enter release, and the empty check keeps those
    /// presses harmless when nothing is typed.
    /// </summary>
    public void OnSendChatClick()
    {
        m_ChatTex.text = m_ChatTex.text.Trim();

        if(m_ChatTex.text == string.Empty)
        {
            return;
        }
        MonoSingleton<AsmodeeManager>.Instance.DowManager.SendChatMessage(m_ChatTex.text,true);
        m_ChatTex.text = string.Empty;
        m_ChatInput.text = string.Empty;
    }

    /// <summary>
    /// Bound to the scrollbar's change event: after a new message it snaps once to 0 and clears the
    /// flag, so later scrolling by the user is left alone.
    /// </summary>
    public void OnScrollBarValueChanged()
    {
        if (!m_MessageWasJustAdded)
        {
            return;
        }

        m_ChatScrollBar.value = 0;
        m_MessageWasJustAdded = false;
    }

    /// <summary>
    /// Opens the remaining-tiles popup only when that option is on. The HUD tile goes back to the
    /// TileManager, the highlight is removed and the gameplay cameras are disabled, so the board
    /// stops reacting while the list is open.
    /// </summary>
    public void OnPressShowPopupTilesLeft()
    {
		if(MonoSingleton<GameManager>.Instance.GameInfo.GameState.IsLoading)
		{
			return;
		}

        if (!mCamera.isActiveAndEnabled)
        {
            return;
        }

        OnSecureClick(() =>
        {
            if (MonoSingleton<GameManager>.Instance.GameInfo.IsOptionEnabled(EGameOption.TileRemainingList))
            {
                MonoSingleton<AmplitudeManager>.Instance.ScreenDisplay(AmplitudeContext.game, AmplitudeScreen.not_applicable, EScreen.InGame, AmplitudeNavAction.open_remaining_tile_list);

                MonoSingleton<TileManager>.Instance.ReturnUiTile(m_UITile);

                m_PopupTilesLeft.gameObject.SetActive(true);
                m_PopupTilesLeft.ActiveList(true);
                m_PopupTilesLeft.SetTotalTile(TilesInGameTxt.text, TilesRemainingTxt.text);

                RemoveCurrentPlayerFXs();

                MonoSingleton<GameManager>.Instance.CamTarget.CameraGamePlay.enabled = false;
                MonoSingleton<GameManager>.Instance.CamTarget.MeepleCameraGamePlay.enabled = false;

                // In the meeple phase TilePlacement is hidden, so it is switched on for the popup;
                // OnPressHidePopupTilesLeft hides it again under the same test.
                if (!m_DisplayHudTile)
                {
                    TilePlacement.SetActive(true);
                }
            }
        });
    }
	
    /// <summary>
    /// Reverses OnPressShowPopupTilesLeft: returns every UI tile, closes the list, restores
    /// TilePlacement and the gameplay cameras, and highlights the stored current player again. The
    /// HUD tile is placed again one frame later.
    /// </summary>
    public void OnPressHidePopupTilesLeft()
    {
		if(MonoSingleton<GameManager>.Instance.GameInfo.GameState.IsLoading)
		{
			return;
		}

        if(!mCamera.isActiveAndEnabled)
        {
            return;
        }

        if (MonoSingleton<GameManager>.Instance.GameInfo.IsOptionEnabled(EGameOption.TileRemainingList))
        {
            MonoSingleton<AmplitudeManager>.Instance.ScreenDisplay(AmplitudeContext.game, AmplitudeScreen.not_applicable, EScreen.InGame, AmplitudeNavAction.close_remaining_tile_list);

            MonoSingleton<TileManager>.Instance.ReturnAllUiTile();
            // Runs after ReturnAllUiTile and puts back the tile whose key the last public
            // PlaceUITile stored.
            StartCoroutine(Wait_PlaceUITile());
            m_PopupTilesLeft.ActiveList(false);

            if (!m_DisplayHudTile)
            {
                TilePlacement.SetActive(false);
            }

            MonoSingleton<GameManager>.Instance.CamTarget.CameraGamePlay.enabled = true;
            MonoSingleton<GameManager>.Instance.CamTarget.MeepleCameraGamePlay.enabled = true;

            if (m_CurrentPlayer != null)
            {
                OnCurrentPlayerChanged(m_CurrentPlayer);
            }
        }
    }

    /// <summary>
    /// Waits one frame, then places the remembered tile again without touching the checkmark
    /// button.
    /// </summary>
    IEnumerator Wait_PlaceUITile()
    {
        yield return null;
        PlaceUITile(m_UITileKey, false);
    }

    private void UpdateRegionViewer()
    {
        MonoSingleton<GameManager>.Instance.Game.RefreshRegionViewer(true);
    }

    /// <summary>
    /// Remembers the key for Wait_PlaceUITile, then resolves it to the TileManager's UI instance.
    /// </summary>
    public void PlaceUITile(int aTileKey, bool aDesactiveValideBtn)
    {
        if (ApplicationManager.useDebugLog)
        {
            Debug.Log(Time.frameCount + MonoSingleton<GameManager>.Instance.GetGameID() + " HUDScreen::PlaceUITile " + aTileKey);
        }
        m_UITileKey = aTileKey;
        PlaceUITile(MonoSingleton<TileManager>.Instance.GetUITileInstance(aTileKey), aDesactiveValideBtn);
    }

    /// <summary>
    /// A null tile only logs an error and leaves the current tile as it is. Otherwise the previous
    /// tile is hidden if it differs, the new one is positioned under TilePlacement, its oriented
    /// children are pointed at the HUD camera, and OnNewUIHudTile is dispatched with its unique id.
    /// </summary>
    private void PlaceUITile(Tile aTileToPlace, bool aDesactiveValideBtn)
    {
        if (aTileToPlace != null)
        {
            if (ApplicationManager.useDebugLog)
            {
                Debug.Log(Time.frameCount + MonoSingleton<GameManager>.Instance.GetGameID() + " HUDScreen::PlaceUITile " + aTileToPlace.m_TileData.m_Key);
            }

            // Placing the same tile again leaves it active instead of hiding and showing it.
            if (m_UITile != null && aTileToPlace != m_UITile)
            {
                m_UITile.gameObject.SetActive(false);
            }
            m_UITile = aTileToPlace;
            SetUITileTransform();
            
            // Each orienting component is pointed at the HUD camera and refreshed next frame, so
            // the tile's upright parts face this camera rather than the gameplay one.
            foreach (var camera in m_UITile.m_OrientTowardsCams)
            {
                camera.mainCam = mCamera;
                camera.ForceUpdateNextFrame();
            }

            if (aDesactiveValideBtn)
            {
                DeactivateCheckmarkButton();
            }
            MonoSingleton<GenericEventManager>.Instance.Dispatch(EGlobalEvent.OnNewUIHudTile, m_UITile.TileUniqueId);
        }
        else
        {
            Debug.LogError("HUDScreen::PlaceUITile aTileToPlace == null");
        }
    }

    public Tile GetUITile()
    {
        return m_UITile;
    }

    /// <summary>
    /// Parents m_UITile under TilePlacement with fixed scale, position and rotation and hides the
    /// canvas preview; m_UITile must be set before calling. ShowCurrentTile moves it the other way.
    /// </summary>
    public void SetUITileTransform()
    {
        m_CanvasTilePreview.SetActive(false);
        m_UITile.gameObject.SetActive(true);
        m_UITile.transform.SetParent(TilePlacement.transform);
        m_UITile.transform.localScale = Vector3.one * 160.8099f;
        m_UITile.transform.localPosition = new Vector3(1.88916f, -15.4f, -120.4962f);
        m_UITile.transform.eulerAngles = new Vector3(-30.956f, 56.875f, -43.415f);
    }

    /// <summary>
    /// Moves the current UI tile into the canvas preview with its own fixed transform; besides the
    /// next-frame refresh, UpdateRotation turns the oriented parts at once. m_UITile must be set
    /// before calling.
    /// </summary>
    public void ShowCurrentTile()
    {
        m_CanvasTilePreview.SetActive(true);
        m_UITile.transform.SetParent(m_CanvasTilePreview.transform);
        m_UITile.transform.localScale = Vector3.one * 500f;
        m_UITile.transform.localPosition = new Vector3(0f, -40f, 0f);
        m_UITile.transform.eulerAngles = new Vector3(-90f, 0f, 0f);

        foreach (var camera in m_UITile.m_OrientTowardsCams)
        {
            camera.mainCam = mCamera;
            camera.ForceUpdateNextFrame();
            camera.UpdateRotation();
        }
    }

    /// <summary>
    /// Uses the first TileElementHighlight under the current UI tile; aElementIndex must be a valid
    /// index into its ElementHighlightList, or the list indexer throws.
    /// </summary>
    public void SetHighlightTileElement(string aTileName, int aElementIndex, bool aHighlightElement)
    {
        if (m_UITile != null)
        {
            TileElementHighlight tEH = m_UITile.GetComponentInChildren<TileElementHighlight>();
            if (tEH != null)
            {
                tEH.ElementHighlightList[aElementIndex].SetActive(aHighlightElement);
            }
        }
    }
    #endregion

    #region Handle Events
    /// <summary>
    /// Score changes for players without a panel are ignored.
    /// </summary>
    private void OnPlayerScoreModified(CarcPlayer aPlayer, Score aScore)
    {
        if (HUDPlayers.ContainsKey(aPlayer))
        {
            HUDPlayers[aPlayer].SetPoints(aScore.TotalScore);
        }
    }
    #endregion

    #region Gameplay

    /// <summary>
    /// Enters the tile phase: the HUD camera follows the loading state, the dispenser is hidden and
    /// the cancel button goes away. TilePlacement is shown unless a lighthouse tutorial step exists
    /// that neither shows the HUD tile nor is free play.
    /// </summary>
    public void ShowTile()
    {
        SetActiveCameraHUD(!MonoSingleton<GameManager>.Instance.GameInfo.GameState.IsLoading);
        HideMeepleDispensor();
        TilePlacement.SetActive(LHTutorialManager.Instance == null || LHTutorialManager.Instance.CurrentTutorial.NextStep == null // blank tuto
                                || LHTutorialManager.Instance.CurrentTutorial.NextStep.CurrentTileVisualisationMode // tuto display hud tile
                                || LHTutorialManager.Instance.CurrentTutorial.NextStep.IsFreePlay); // free play
        m_DisplayHudTile = true;
        DisplayMeeple(false);
        CancelButton.SetActive(false);
    }

    /// <summary>
    /// Enters the meeple phase. The dispenser is shown first so a type is pre-selected, then the
    /// tile area is hidden and the cancel button appears.
    /// </summary>
    public void ShowMeeple()
    {
        ShowMeepleDispensor();
        OnRemoveMeeple();
        TilePlacement.SetActive(false);
        m_DisplayHudTile = false;
        DisplayMeeple(true);
        CancelButton.SetActive(true);
    }

    private void DisplayMeeple(bool aDisplay) { }

    public void ShowConfirm(bool aShow)
    {
        ConfirmButton.SetActive(aShow);
    }

    public void HideConfirmCancel()
    {
        ShowConfirm(false);
        CancelButton.SetActive(false);
    }

    public void InteractableConfirmButton(bool interactable)
    {
        // Works through the Button that WirePrefabParts adds to ConfirmButton.
        ConfirmButton.GetComponent<Button>().interactable = interactable;
    }

    public void DisableCancelButton()
    {
        CancelButton.GetComponent<Button>().interactable = false;
    }

    public void EnableCancelButton()
    {
        CancelButton.GetComponent<Button>().interactable = true;
    }

    public void OnPlaceMeeple() { }

    public void OnRemoveMeeple() { }

    public void OnPlaceTile() { }
    #endregion

    #region Notifications
    /// <summary>
    /// Handler for the current-player event; it never forces the animation.
    /// </summary>
    public void OnNewPlayerTurn(AsmodeePlayer aPlayer)
    {
        OnNewPlayerTurn(aPlayer, false);
    }

    /// <summary>
    /// Shows the turn notice and the abbot compass for the local player. When the game state is
    /// loading, it acts only on the last event. The notice needs a local player who is human or
    /// forced, no active dragon phase, and a finished original-player turn. It is skipped once the
    /// game is over.
    /// </summary>
    public void OnNewPlayerTurn(AsmodeePlayer aPlayer, bool aForceAnim)
    {
        if (m_Compass == null && ApplicationManager.useDebugLog)
        {
            Debug.LogError("HUDScreen::OnNewPlayerTurn m_Compass == null");
        }
        // The compass is cleared before any early return, so on another player's turn it stays
        // hidden.
        m_Compass.RemoveCompass();

        if (aPlayer == null && ApplicationManager.useDebugLog)
        {
            Debug.LogError("HUDScreen::OnNewPlayerTurn aPlayer == null");
        }

        if (MonoSingleton<GameManager>.Instance.GameInfo.GameState.IsLoading && !MonoSingleton<GameManager>.Instance.GameInfo.GameState.IsLastEvent())
        {
            return;
        }

        // Forcing the animation lifts only the human check; the player must still be the local
        // one.
        if (((aPlayer.Agent.PlayerType != EPlayerType.Human) && !aForceAnim) || !aPlayer.IsMe())
        {
            return;
        }

        if (MonoSingleton<GameManager>.Instance.Game.DragonPhaseSystem.IsPhaseActive ||
            !MonoSingleton<GameManager>.Instance.Game.DragonPhaseSystem.IsOriginalPlayersTurnComplete)
        {
            return;
        }

        if (!MonoSingleton<GameManager>.Instance.Game.GameFlow.IsGameOver())
        {
            ShowPlayerTurnNotification(aPlayer);
            ActiveCompassAbbot((CarcPlayer)aPlayer);
        }
    }

    /// <summary>
    /// Online games show the "own" text without a name, offline games insert the player's name. The
    /// notice colour is the current player's, not necessarily aPlayer's, and aOnComplete goes to
    /// the notification panel.
    /// </summary>
    public void ShowPlayerTurnNotification(AsmodeePlayer aPlayer, Action aOnComplete = null)
    {
        string notificationString;
        if (MonoSingleton<GameManager>.Instance.GameInfo.IsOnline)
            notificationString = LocalizationInterface.GetLocalizedText(LOC_ID_NEXT_PLAYER_TURN_OWN);
        else
            notificationString = string.Format(LocalizationInterface.GetLocalizedText(LOC_ID_NEXT_PLAYER_TURN_OTHER), aPlayer.Name);

        NotificationPanel.ShowNotification(notificationString, ((CarcPlayer)MonoSingleton<GameManager>.Instance.GameInfo.CurrentPlayer).PlayerColor, aOnComplete);
    }

    /// <summary>
    /// During loading only the last event counts. The compass is cleared, then one of two notices
    /// is shown depending on whether the board has a valid ginger meeple placement; both paths show
    /// the abbot compass again.
    /// </summary>
    public void OnGingerMeeplePlacement(AsmodeePlayer aPlayer)
    {
        if (MonoSingleton<GameManager>.Instance.GameInfo.GameState.IsLoading && !MonoSingleton<GameManager>.Instance.GameInfo.GameState.IsLastEvent())
        {
            return;
        }

        m_Compass.RemoveCompass();

        if (!MonoSingleton<GameManager>.Instance.Game.Board.CanPlaceGingerMeeple())
        {
            NotificationPanel.ShowNotification(LocalizationInterface.GetLocalizedText("UI_HUD/CARC_HUD_INGAME_GINGER_NO_PLACEMENT_TURN"), ((CarcPlayer)MonoSingleton<GameManager>.Instance.GameInfo.CurrentPlayer).PlayerColor);
            ActiveCompassAbbot((CarcPlayer)aPlayer);
            return;
        }
        else
        {
            NotificationPanel.ShowNotification(LocalizationInterface.GetLocalizedText("UI_HUD/CARC_HUD_INGAME_GINGER_TURN"), ((CarcPlayer)MonoSingleton<GameManager>.Instance.GameInfo.CurrentPlayer).PlayerColor);
            ActiveCompassAbbot((CarcPlayer)aPlayer);
        }
    }

    /// <summary>
    /// For an AI or remote player only the double-turn marker on their panel is set;
    /// OnCurrentPlayerChanged clears it when the turn moves on. For the local human, the notice and
    /// abbot compass are skipped during a dragon phase, before the original turn is complete, while
    /// the dragon is auto-placed, or after game over.
    /// </summary>
    public void OnDoubleTurn(AsmodeePlayer aPlayer)
    {
        if (MonoSingleton<GameManager>.Instance.GameInfo.GameState.IsLoading && !MonoSingleton<GameManager>.Instance.GameInfo.GameState.IsLastEvent())
        {
            return;
        }

        if ((aPlayer.Agent.PlayerType != EPlayerType.Human) || !aPlayer.IsMe())
        {
            HUDPlayers[(CarcPlayer)aPlayer].SetActiveDoubleTurnIndicator(true);
            return;
        }

        m_Compass.RemoveCompass();
        CarcPlayer player = (CarcPlayer)aPlayer;
        if (MonoSingleton<GameManager>.Instance.Game.DragonPhaseSystem.IsPhaseActive ||
           !MonoSingleton<GameManager>.Instance.Game.DragonPhaseSystem.IsOriginalPlayersTurnComplete ||
           player.IsAutoPlacingDragon)
        {
            return;
        }

        if (!MonoSingleton<GameManager>.Instance.Game.GameFlow.IsGameOver())
        {
            NotificationPanel.ShowNotification(LocalizationInterface.GetLocalizedText("UI_HUD/CARC_HUD_INGAME_DOUBLE_TURN"), ((CarcPlayer)MonoSingleton<GameManager>.Instance.GameInfo.CurrentPlayer).PlayerColor);
            ActiveCompassAbbot(player);
        }
    }

    /// <summary>
    /// Builds the continuation chain before anything is shown. If the progress panel is already up,
    /// it advances one step; if not, it opens the panel and then sets it to the phase turn count.
    /// Either way the current element glows and aOnComplete runs last. The local human first sees
    /// the turn notice, which then starts the chain; other players start it at once.
    /// </summary>
    public void OnDragonTurn(AsmodeePlayer aPlayer, Action aOnComplete = null)
    {
        //Define flow after the notification animation (if any), to happen.
        Action OnShowProgressComplete = () =>
        {
            DragonProgressPanel.SetGlowOnCurrentProgressElement(true);
            aOnComplete.SafeInvoke();
        };

        //Show notification and progress slider
        Action OnNotificationShown;
        if (DragonProgressPanel.IsPanelShowing)
        {
            OnNotificationShown = () =>
            {
                DragonProgressPanel.IncrementProgress(OnShowProgressComplete);
            };
        }
        else
        {
            Action setProgress = () =>
            {
                DragonProgressPanel.SetProgress(MonoSingleton<GameManager>.Instance.Game.DragonPhaseSystem.PhaseTurnCount);
                OnShowProgressComplete();
            };
            OnNotificationShown = () =>
            {
                DragonProgressPanel.ShowDragonMovementProgress(true, setProgress);
            };
        }

        if (aPlayer.Agent.PlayerType == EPlayerType.Human && aPlayer.IsMe())
        {
            ShowPlayerTurnNotification(aPlayer, OnNotificationShown);
        }
        else
        {
            OnNotificationShown();
        }
    }

    /// <summary>
    /// Removes the glow that OnDragonTurn's chain turns on.
    /// </summary>
    public void OnDragonTurnEnd()
    {
        DragonProgressPanel.SetGlowOnCurrentProgressElement(false);
    }

    #endregion

    #region Compass

    /// <summary>
    /// Shows the abbot compass only when the player has an abbot entry with a count of zero or
    /// less. The target is the agent's abbot slot, and the score comes from the root region of that
    /// slot, or 0 when no region is found. Without a slot it only logs a warning.
    /// </summary>
    private void ActiveCompassAbbot( CarcPlayer aPlayer )
    {
        if (aPlayer.MeeplesLeft.ContainsKey(EMeepleType.Abbot) && aPlayer.MeeplesLeft[EMeepleType.Abbot] <= 0)
        {
            MeepleSlot tMeepleSlot = ((CarcAgent)aPlayer.Agent).MeepleSlotWithAbbot;
            if (tMeepleSlot != null)
            {
                Region rAbbotRegion = MonoSingleton<GameManager>.Instance.Game.Board.BoardState.GetRootRegionByMeepleSlot(tMeepleSlot);
                int nRegionAbbotScore = 0;
                if (rAbbotRegion != null)
                {
                    nRegionAbbotScore = rAbbotRegion.GetRegionScore(false);
                }
                m_Compass.ActiveCompass(EMeepleType.Abbot, tMeepleSlot.transform, nRegionAbbotScore);
            }
            else
            {
                Debug.LogWarning("HUDScreen::ActiveCompassAbbot no find abbot on the tile with abbot");
            }
        }
    }

    /// <summary>
    /// Updates only the score of an already active compass, using the same region rule as
    /// ActiveCompassAbbot. It does nothing when the player has no abbot slot, while loading, or
    /// when the stored current player is not human.
    /// </summary>
    private void UpdateCompassAbbotScore(CarcPlayer aPlayer)
    {
        if ( ((CarcAgent)aPlayer.Agent).MeepleSlotWithAbbot == null)
        {
            return;
        }

        if ( !MonoSingleton<GameManager>.Instance.GameInfo.GameState.IsLoading
            && m_CurrentPlayer.Agent.PlayerType == EPlayerType.Human 
            && aPlayer.MeeplesLeft.ContainsKey(EMeepleType.Abbot) 
            && aPlayer.MeeplesLeft[EMeepleType.Abbot] <= 0)
        {
            MeepleSlot tMeepleSlot = ((CarcAgent)aPlayer.Agent).MeepleSlotWithAbbot;
            if (tMeepleSlot != null)
            {
                Region rAbbotRegion = MonoSingleton<GameManager>.Instance.Game.Board.BoardState.GetRootRegionByMeepleSlot(tMeepleSlot);
                int nRegionAbbotScore = 0;
                if (rAbbotRegion != null)
                {
                    nRegionAbbotScore = rAbbotRegion.GetRegionScore(false);
                }
                if (m_Compass != null)
                {
                    m_Compass.UpdatePoints(nRegionAbbotScore);
                }
            }
        }
    }

    #endregion

    #region Chat

    /// <summary>
    /// The chat button is enabled only online. Replaying the stored history through AddMessage sets
    /// the unread marker and may open the last-message preview for another player's latest message.
    /// </summary>
    private void InitChat()
    {
        ChatButton.GetComponent<Button>().interactable = MonoSingleton<GameManager>.Instance.GameInfo.IsOnline;

        if (MonoSingleton<GameManager>.Instance.GameInfo.IsOnline)
        {
            for (int i = 0; i < MonoSingleton<AsmodeeManager>.Instance.DowManager.InGameChatMessages.Count; i++)
            {
                AddMessage(MonoSingleton<AsmodeeManager>.Instance.DowManager.InGameChatMessages[i]);
            }
        }
    }

    /// <summary>
    /// Null entries from the event are ignored.
    /// </summary>
    private void OnReceiveInGameChatMessage(ChatHistoryEntry aLastEntry)
    {
        if (aLastEntry != null)
        {
            AddMessage(aLastEntry);
        }
    }

    /// <summary>
    /// Every message arms the scrollbar snap. Only while the chat is closed does it raise the
    /// unread marker. A message whose player_id differs from the local player's w_w_w_id also fills
    /// the preview with its text and avatar and opens the preview. The local player's own messages
    /// never open the preview.
    /// </summary>
    private void AddMessage(ChatHistoryEntry aEntry)
    {
        m_MessageWasJustAdded = true;

        if (!m_ChatPanel.IsOpen())
        {
            ChatNotif.SetActive(true);
            if (MonoSingleton<AsmodeeManager>.Instance.DowManager.GetMyPlayer().w_w_w_id != aEntry.player_id)
            {
                m_LastChatMessage.SetText(aEntry.text);

                com.zenmerix.Player player = MonoSingleton<AsmodeeManager>.Instance.DowManager.GetPlayerWithWWWId(aEntry.player_id);

                m_PlayerAvatar.InitAvatar(player, false);
                if (!m_LastChatMessagePanel.IsOpen())
                {
                    m_LastChatMessagePanel.OpenPanel();
                }
            }
        }
    }
    #endregion

    #region Unity Methodes
    /// <summary>
    /// Runs every frame: sends chat on Return, keeps the HUD camera in step with loading, and
    /// counts down the connection failsafe.
    /// </summary>
    protected override void Update()
    {
        base.Update();

        // chat
        if(Input.GetKeyUp(KeyCode.Return) || Input.GetKeyUp(KeyCode.KeypadEnter))
        {
            OnSendChatClick();
        }

        // Setting HUD Cam
        if (MonoSingleton<GameManager>.Instance != null
            && MonoSingleton<GameManager>.Instance.GameInfo != null
            && MonoSingleton<GameManager>.Instance.GameInfo.CarcGameState != null
            && MonoSingleton<GameManager>.Instance.Game != null)
        {
            // The camera stays off while loading or while any game object in the chain is missing,
            // which is what blocks the guarded button handlers in those states.
            SetActiveCameraHUD(!MonoSingleton<GameManager>.Instance.GameInfo.CarcGameState.IsLoading);
        }
        else
        {
            SetActiveCameraHUD(false);
        }

        // Failsafe timer.
        if (mFailsafeTimer >= 0)
        {
            // The timer drops by frame time, so it expires about 75 seconds after
            // OnDisplayWaitConnection unless OnHideWaitConnection sets it back to -1 first. Hiding
            // sets it to -1, so the error is reported only once per countdown.
            mFailsafeTimer -= Time.deltaTime;
            if (mFailsafeTimer <= 0)
            {
                if (ApplicationManager.useDebugLog)
                {
                    Debug.Log(Time.frameCount + "HudScreen::Update");
                }

                OnHideWaitConnection();
                MonoSingleton<GameManager>.Instance.ProcessErrorDuringMatch();
            }
        }
    }

    /// <summary>
    /// Switches on the meeple buttons for the game's versions, counting the base meeple plus each
    /// enabled type, and chooses the dispenser background from that count. Without game info the
    /// buttons and backgrounds are left as they are.
    /// </summary>
    private void SetMeeples()
    {
        if (MonoSingleton<GameManager>.Instance.GameInfo == null)
            return;

        MaskFlag mask = MonoSingleton<GameManager>.Instance.GameInfo.GameVersions;

        // Buttons are indexed by meeple type: the abbot (castle), the big follower (cathedral), the
        // builder (commerce), the pig (commerce with fields), the fairy (fairy/dragon). Example: the
        // base game with CATHEDRAL and COMMERCE with fields gives a count of 4, which is more than 3,
        // so the double background is used.
        int meepleCount = 1; // base game, we always have one meeple (quantity may be zero, see Meeple dispenser below)
        if (mask.HasFlag(MaskFlag.CHATEAUX))
        {
            MeepleButtons[(int)EMeepleType.Abbot].gameObject.SetActive(true);
            meepleCount++;
        }
        if (mask.HasFlag(MaskFlag.CATHEDRAL))
        {
            MeepleButtons[(int)EMeepleType.BigFollower].gameObject.SetActive(true);
            meepleCount++;
        }
        if (mask.HasFlag(MaskFlag.COMMERCE))
        {
            MeepleButtons[(int)EMeepleType.Builder].gameObject.SetActive(true);
            meepleCount++;
            if (MonoSingleton<GameManager>.Instance.GameInfo.IsOptionEnabled(EGameOption.Fields))
            {
                MeepleButtons[(int)EMeepleType.Pig].gameObject.SetActive(true);
                meepleCount++;
            }
        }
        if (mask.HasFlag(MaskFlag.FAIRYDRAGON))
        {
            MeepleButtons[(int)EMeepleType.Fairy].gameObject.SetActive(true);
            meepleCount++;
        }

        // The grid wraps after this many meeples. Example: base plus abbot gives 2, so the single
        // background is kept; adding the big follower and builder gives 4, so the double one is
        // used.
        MeepleDispensorGridLayout.constraintCount = m_MaxNumberOfMeepleForSingleBackground;

        bool useDoubleBackground = (meepleCount > m_MaxNumberOfMeepleForSingleBackground);

        MeepleDispensorSingleBackground.gameObject.SetActive(!useDoubleBackground);
        MeepleDispensorDoubleBackground.gameObject.SetActive(useDoubleBackground);
    }
    #endregion

    #region Connection Lost Management
    // HUD
    private void OnDisplayWaitConnection()
    {
        // Shows the connection-lost overlay on a server disconnect and starts the failsafe
        // countdown. The "Out" trigger is reset so that one left pending from an earlier hide
        // cannot override "In".
        if (ApplicationManager.useDebugLog)
        {
            Debug.Log(Time.frameCount + "HudScreen::OnDisplayWaitConnection");
        }
        StopCoroutine(DoWaitAndHideConnectionPopup());
        m_WaitConnectionLoading.SetActive(true);
        Animator tAnimator = m_WaitConnectionLoading.GetComponent<Animator>();
        tAnimator.ResetTrigger("Out");
        tAnimator.SetTrigger("In");
        mFailsafeTimer = 75.0f;
    }

    /// <summary>
    /// Also called from Initialize so the overlay starts hidden. It stops the countdown, plays
    /// "Out" only when the animator is active, and deactivates the overlay a quarter second later.
    /// </summary>
    private void OnHideWaitConnection()
    {
        if (ApplicationManager.useDebugLog)
        {
            Debug.Log(Time.frameCount + "HudScreen::OnHideWaitConnection");
        }
        mFailsafeTimer = -1.0f;
        Animator animator = m_WaitConnectionLoading.GetComponent<Animator>();
        if (animator.isActiveAndEnabled)
        {
            animator.ResetTrigger("In");
            animator.SetTrigger("Out");
        }
        StartCoroutine(DoWaitAndHideConnectionPopup());
    }

    /// <summary>
    /// The 0.25-second wait gives the "Out" animation time before the object is switched off.
    /// </summary>
    private IEnumerator DoWaitAndHideConnectionPopup()
    {
        yield return new WaitForSeconds(0.25f);
        m_WaitConnectionLoading.SetActive(false);
    }

    // Pause
    private void OnApplicationPause(bool pauseStatus)
    {
        // When an offline game is sent to the background with no pause screen open, the pause menu
        // is opened through OnPressPauseBtn, so the same loading, camera, end-game and tutorial
        // guards apply.
        if (pauseStatus
            && !MonoSingleton<GameManager>.Instance.GameInfo.IsOnline
            && MonoSingleton<ScreenManager>.Instance.GetScreen(EScreen.PauseScreen) == null)
        {
            OnPressPauseBtn();
        }
    }
    #endregion

    #region Toggle Camera
    /// <summary>
    /// Update and ShowTile both drive this from the loading state, so a value set here can be
    /// replaced on the next frame.
    /// </summary>
    public void SetActiveCameraHUD(bool aActive)
    {
        mCamera.enabled = aActive;
    }
    #endregion

    #region meeple dispensor

    /// <summary>
    /// Turns off the AI-thinking animation on every panel.
    /// </summary>
    public void DisableAnimThinking()
    {
        List<CarcPlayer> tKeys = HUDPlayers.Keys.ToList();
        for (int i = 0; i < tKeys.Count; i++)
        {
            HUDPlayers[tKeys[i]].SetActiveAIThinking(false);
        }
    }

    /// <summary>
    /// Leaves the thinking animation on only for the given player's panel and turns it off on all
    /// others.
    /// </summary>
    public void EnableAnimThinkingAI(AsmodeePlayer aPlayer)
    {
        List<CarcPlayer> tKeys = HUDPlayers.Keys.ToList();
        for (int i = 0; i < tKeys.Count; i++)
        {
            HUDPlayers[tKeys[i]].SetActiveAIThinking(tKeys[i] == aPlayer);
        }
    }

    #endregion
}
