/*
 * Shows one player's panel on the game HUD: avatar, name, meeple and point counts, resource
 * inventory, online clock and connection state, mostly by setting Animator parameters and text.
 * SetPlayer binds a CarcPlayer, fills every display and subscribes to the player's events, which
 * then keep meeple counts, resources, avatar and presence current; OnDestroy unsubscribes. Update
 * refreshes the clock each frame in online games and polls presence periodically. SetAvatar,
 * OnJoin and SetCurrentPlayer share the tracking of an online player replaced by the AI through
 * the turn number recorded when the replacement happened.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using com.zenmerix;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class HUDPlayer : MonoBehaviour
{
    [Header("Avatar")]
    public Image HumanAvatar;
    public Image EasyAIAvatar;
    public Image MediumAIAvatar;
    public Image HardAIAvatar;
    public Image ChampionAIAvatar;

    [Header("Name")]
    public TextMeshProUGUI[] Name;

    [Header("Meeple")]
    public Animator MeepleAnimator;
    public TextMeshProUGUI MeepleNumberTxt;
    public GameObject MeepleDetail;
    public PlayerMeepleInventory m_PlayerMeepleInventory;

    [Header("Points/Coins")]
    public Animator PointsAnimator;
    public TextMeshProUGUI PointsNumberTxt;

    [Header("Resources/Goods")]
    public PlayerResourceInventory m_PlayerResourceInventory;

    [Header("Clock")]
    public Animator ClockAnimator;
    public TextMeshProUGUI Clock;
    public GameObject ClockParent;

    [Header("Player Color Indicators")]
    [SerializeField]
    private List<Image> m_PlayerColorIndicators;

    [Header("Other")]
    public Animator PlayerAnimator;
    public GameObject[] InputBlockers;

    public EHudPlayerPanelTypes CurrentlyOpenedPlayerPanelType
    {
        get
        {
            return m_CurrentlyOpenedPlayerPanelType;
        }
    }
    public CarcPlayer Player
    {
        get
        {
            return m_Player;
        }
    }
    public EPlayerType AgentType
    {
        get
        {
            return m_AgentType;
        }
    }

    /// <summary>
    /// Null until SetPlayer; Update and RemoveListeners check it, while the other handlers assume
    /// it is set.
    /// </summary>
    private CarcPlayer m_Player;

    [SerializeField]
    private PlayerAvatar m_Avatar;
    public GameObject m_UserLeave;
    /// <summary>
    /// Turn number at which an online player was replaced by the AI, or -1 when no replacement is
    /// being tracked.
    /// </summary>
    private int m_PlayerLeaveOnlineAtTurnPlayed = -1;
    /// <summary>
    /// True while the clock is low during this player's turn; drives the isTimeOut animator bool.
    /// </summary>
    private bool m_isTimeOutState;
    private EHudPlayerPanelTypes m_CurrentlyOpenedPlayerPanelType;
    /// <summary>
    /// Set by OnJoin and cleared by OnLeave; OnJoin only reinitializes the avatar when this was
    /// false.
    /// </summary>
    private bool m_PlayerIsInGame;
    private bool m_IsOnlineGame;
    private EPlayerType m_AgentType;
    private bool m_IsCurrentPlayer;

    public Action OnPressCycleAllHudPlayerPanelsEvent;

    void Awake()
    {
        // Requires GameManager.Instance.GameInfo to exist when this component wakes; the clock is
        // only shown in online games.
        m_IsOnlineGame = GameManager.Instance.GameInfo.IsOnline;
        ClockParent.SetActive(m_IsOnlineGame);

        m_isTimeOutState = false;
        this.SetActiveDoubleTurnIndicator(false);
    }

    void OnDestroy()
    {
        this.RemoveListeners();
    }

    void Update()
    {
        // The clock block runs only online, after SetPlayer, while the clock is visible and before
        // the end-game sequence starts.
        if (this.m_IsOnlineGame && this.m_Player != null && this.ClockParent.activeSelf && !GameManager.Instance.Game.EndGameSequenceStarted)
        {
            this.Clock.text = this.m_Player.GetRemainingTimeText(EPlayerClockTimeFormat.None);
            if (this.ClockAnimator == null)
            {
                // Returning here also skips the presence poll below for this frame.
                return;
            }
            // The timeout state is only evaluated on this player's turn; otherwise the timeout
            // animation is forced off.
            if (this.PlayerAnimator.GetBool("IsPlayerTurn"))
            {
                this.CheckTimeoutState();
                if (this.ClockAnimator.GetBool("isTimeOut") != this.m_isTimeOutState)
                {
                    this.ClockAnimator.SetBool("isTimeOut", this.m_isTimeOutState);
                }
            } else
            {
                this.ClockAnimator.SetBool("isTimeOut", false);
            }
            if (this.ClockParent.activeSelf && this.m_isTimeOutState)
            {
                // Once in the timeout state, the clock is hidden as soon as the remaining time
                // reaches zero, and Update stops refreshing it because ClockParent is then
                // inactive.
                this.ClockParent.SetActive(this.m_Player.GetRemainingTime().TotalMilliseconds > 0);
            }
        }
        // Polls presence every 200 frames, for example on frames 200, 400 and 600, in addition to
        // the presence events.
        if (this.m_IsOnlineGame && this.m_Player != null && Time.frameCount % 200 == 0)
        {
            this.SetOnline(this.m_Player.Presence == EPlayerPresence.InGame);
        }
    }

    private void AddListeners()
    {
        this.m_Player.OnMeepleNumberCountChanged += this.SetMeepleNumber;
        this.m_Player.OnResourceCountChanged += this.SetResourceNumber;
        this.m_Player.OnAgentChanged += this.SetAvatar;
        this.m_Player.OnPlayerPresenceChangedInGame += this.OnJoin;
        this.m_Player.OnPlayerPresenceChangedPresent += this.OnLeave;
        // Both Present and Absent presence changes count as leaving the game; only InGame counts
        // as joining.
        this.m_Player.OnPlayerPresenceChangedAbsent += this.OnLeave;
    }

    private void RemoveListeners()
    {
        // No player was ever bound, so there is nothing to unsubscribe.
        if (this.m_Player == null)
        {
            return;
        }
        this.m_Player.OnMeepleNumberCountChanged -= this.SetMeepleNumber;
        this.m_Player.OnResourceCountChanged -= this.SetResourceNumber;
        this.m_Player.OnAgentChanged -= this.SetAvatar;
        this.m_Player.OnPlayerPresenceChangedInGame -= this.OnJoin;
        this.m_Player.OnPlayerPresenceChangedPresent -= this.OnLeave;
        this.m_Player.OnPlayerPresenceChangedAbsent -= this.OnLeave;
    }

    private void CheckTimeoutState()
    {
        if (this.m_Player.ClockArmed())
        {
            // The low-clock threshold is a fraction of the game's total time: with 600000 ms total
            // and a configured fraction of 0.1, the clock is low at 60000 ms or less remaining.
            double lowClockMilliseconds = this.m_Player.GetGameTotalTime().TotalMilliseconds * ApplicationManager.Instance.Configuration.m_PercentLowClock;
            bool isClockLow = this.m_Player.GetRemainingTime().TotalMilliseconds <= lowClockMilliseconds;
            if (this.m_isTimeOutState && isClockLow)
            {
                // Already low and still low: return early, so the warning sound plays only on the
                // transition into the low state.
                return;
            }
            this.m_isTimeOutState = isClockLow;
            if (this.m_isTimeOutState)
            {
                SoundManager.Instance.PlaySound(ESFXs.LowClock, null);
            }
        } else
        {
            this.m_isTimeOutState = false;
        }
    }

    public void SetPlayer(CarcPlayer aPlayer)
    {
        this.m_Player = aPlayer;
        // The player's dictionaries are initialized before they are handed to the inventory
        // displays below.
        this.m_Player.InitialiseMeepleLeftDic();
        this.m_Player.InitialiseResourceCountDic();
        this.m_PlayerMeepleInventory.SetInventory(this.m_Player.MeeplesLeft);
        this.m_PlayerResourceInventory.SetInventory(this.m_Player.NumberOfEachResource);
        // Refreshes the total from the player's dictionary; MeepleNumberTxt must already hold an
        // integer, since SetMeepleNumber parses it.
        this.SetMeepleNumber(EMeepleType.None, null);
        this.SetPoints(0);
        this.SetPlayerColor(this.Player.PlayerColor);
        this.SetAvatar(aPlayer.Agent.PlayerType);
        this.AddListeners();
        for (int i = 0; i < this.Name.Length; i++)
        {
            this.Name[i].text = this.m_Player.Name;
        }
        this.SetOnline(this.m_Player.Presence == EPlayerPresence.InGame);
        // The avatar is only initialized for human players while a connected account exists. It
        // uses the local account's own avatar when the IDs match, a fetched profile for other
        // online players whose ID is not -1, and a blank avatar otherwise.
        if (AsmodeeManager.Instance.DowManager.Persistence.ConnectedPlayer != null && aPlayer.Agent.PlayerType == EPlayerType.Human)
        {
            if (aPlayer.WWWPlayerID == AsmodeeManager.Instance.DowManager.Persistence.ConnectedPlayer.w_w_w_id)
            {
                this.m_Avatar.InitMyAvatar(this.m_IsOnlineGame);
            } else if (this.m_IsOnlineGame && aPlayer.WWWPlayerID != -1)
            {
                this.m_Avatar.InitAvatar(AsmodeeManager.Instance.DowManager.GetPlayerWithWWWId(aPlayer.WWWPlayerID), true);
            } else
            {
                this.m_Avatar.InitAvatar(null, false);
            }
        }
    }

    public void SetMeepleNumber(EMeepleType aMeepleType, MeepleQuantity aNumbMeeples)
    {
        // The total excludes shared meeples: with 5 followers, 1 abbot and a shared entry of 2,
        // the total is 6.
        int meepleLeftNumb = this.m_Player.MeeplesLeft.Values.Sum(m => m.IsShared ? 0 : m.Quantity);
        // Plays the shine only when the count goes up, for example from text "5" to 6; the text
        // must parse as an integer.
        if (int.Parse(this.MeepleNumberTxt.text) < meepleLeftNumb)
        {
            this.MeepleAnimator.SetTrigger("ShineTrigger");
        }

        if (this.m_PlayerMeepleInventory != null)
        {
            this.m_PlayerMeepleInventory.UpdateInventory(aMeepleType, (int)aNumbMeeples);
        }
        this.MeepleNumberTxt.text = string.Empty + meepleLeftNumb;
    }

    public void SetPoints(int aNumbPoints)
    {
        // Same rule as the meeple count: the shine plays only when the new value is greater than
        // the displayed one.
        if (int.Parse(this.PointsNumberTxt.text) < aNumbPoints)
        {
            this.MeepleAnimator.SetTrigger("ShineTrigger");
        }
        this.PointsNumberTxt.text = string.Empty + aNumbPoints;
    }

    public void SetResourceNumber(ETradersResources aResourceType, int aNumberOfResources)
    {
        if (this.m_PlayerResourceInventory != null)
        {
            this.m_PlayerResourceInventory.SetInventory(aResourceType, aNumberOfResources);
        }
    }

    public void SetPlayerColor(Color aColorToSet)
    {
        this.m_PlayerMeepleInventory.SetColor(aColorToSet);

        foreach(var lElement in m_PlayerColorIndicators)
        {
            lElement.color = aColorToSet;
        }
    }

    public void SetActiveDoubleTurnIndicator(bool aActivate)
    {
        this.PlayerAnimator.SetBool("Bool_HasDoubleTurn", aActivate);
    }

    public void SetAvatar(EPlayerType aType)
    {
        switch (aType)
        {
            case EPlayerType.AI:
                // Assumes an AI player's agent is an AIAgent; the Expert level maps to the
                // champion avatar.
                EAILevel currentAILevel = ((AIAgent)(this.m_Player.Agent)).AILevel;
                EasyAIAvatar.gameObject.SetActive(currentAILevel == EAILevel.Easy);
                MediumAIAvatar.gameObject.SetActive(currentAILevel == EAILevel.Medium);
                HardAIAvatar.gameObject.SetActive(currentAILevel == EAILevel.Hard);
                ChampionAIAvatar.gameObject.SetActive(currentAILevel == EAILevel.Expert);

                this.SetOnline(false);
                this.HumanAvatar.gameObject.SetActive(false);
                // In online games an AI here means a player was replaced, so the current turn is
                // recorded and SetCurrentPlayer can hide the leave marker one round later.
                if (this.m_IsOnlineGame)
                {
                    this.m_PlayerLeaveOnlineAtTurnPlayed = ((CarcGameState)GameManager.Instance.GameInfo.GameState).TurnPlayed;
                    this.m_UserLeave.SetActive(true);
                }
                break;
            case EPlayerType.Human:
                this.HumanAvatar.gameObject.SetActive(true);
                this.EasyAIAvatar.gameObject.SetActive(false);
                this.MediumAIAvatar.gameObject.SetActive(false);
                this.HardAIAvatar.gameObject.SetActive(false);
                this.ChampionAIAvatar.gameObject.SetActive(false);
                this.SetActiveAIThinking(false);
                // Online, a human agent shows as connected and the leave marker is hidden.
                if (this.m_IsOnlineGame)
                {
                    this.SetOnline(true);
                    this.m_UserLeave.SetActive(false);
                }
                break;
            case EPlayerType.Tutorial:
                // Tutorial opponents reuse the easy AI avatar.
                this.EasyAIAvatar.gameObject.SetActive(true);
                this.MediumAIAvatar.gameObject.SetActive(false);
                this.HardAIAvatar.gameObject.SetActive(false);
                this.ChampionAIAvatar.gameObject.SetActive(false);
                this.SetOnline(false);
                this.HumanAvatar.gameObject.SetActive(false);
                break;
        }
        // Stored for any value, including types with no case above.
        this.m_AgentType = aType;
    }

    public void SetCurrentPlayer(bool aIsCurrentPlayer)
    {
        this.m_IsCurrentPlayer = aIsCurrentPlayer;
        this.PlayerAnimator.SetBool("IsPlayerTurn", this.m_IsCurrentPlayer);
        // Runs only while a replacement is tracked and the player has not rejoined; a recorded
        // turn of 0 never qualifies because of the greater-than-zero test.
        if (this.m_IsOnlineGame && this.m_PlayerLeaveOnlineAtTurnPlayed > 0 && !this.m_PlayerIsInGame)
        {
            int turnPlayed = ((CarcGameState)GameManager.Instance.GameInfo.GameState).TurnPlayed;
            // Hides the marker once a full round has passed: a recorded turn of 10 with 4 players
            // hides it from turn 14 on, and the record is then cleared.
            if (turnPlayed >= this.m_PlayerLeaveOnlineAtTurnPlayed + GameManager.Instance.GameInfo.PlayerCount)
            {
                this.m_UserLeave.SetActive(false);
                this.m_PlayerLeaveOnlineAtTurnPlayed = -1;
            }
        }
    }

    public void SetOnline(bool aIsOnline)
    {
        this.PlayerAnimator.SetBool("IsDisconnected", !aIsOnline);
    }

    private void OnJoin(int aLocalPlayerId)
    {
        if (ApplicationManager.useDebugLog)
        {
            Debug.Log("HUDPlayer::OnJoin playerId:" + aLocalPlayerId);
        }
        // Presence events carry a local player ID, so events for other players are ignored.
        if (this.m_Player.LocalPlayerID == aLocalPlayerId)
        {
            if (this.m_IsOnlineGame)
            {
                if (!this.m_PlayerIsInGame)
                {
                    // Reloads the avatar only when the player was not already in the game.
                    this.m_Avatar.InitAvatar(this.m_Player.WWWPlayerID, true);
                }
                if (this.m_PlayerLeaveOnlineAtTurnPlayed > 0)
                {
                    // Clearing the record ends the leave-marker countdown in SetCurrentPlayer.
                    this.m_PlayerLeaveOnlineAtTurnPlayed = -1;
                }
            }
            this.SetOnline(true);
            this.m_PlayerIsInGame = true;
        }
    }

    private void OnLeave(int aLocalPlayerId)
    {
        if (ApplicationManager.useDebugLog)
        {
            Debug.Log("HUDPlayer::OnLeave playerId:" + aLocalPlayerId);
        }
        if (this.m_Player.LocalPlayerID == aLocalPlayerId)
        {
            this.SetOnline(false);
            this.m_PlayerIsInGame = false;
        }
    }

    public void OnPressCycleAllHudPlayerPanels()
    {
        this.OnPressCycleAllHudPlayerPanelsEvent.SafeInvoke();
    }

    public void SetActiveAIThinking(bool aActivate)
    {
        this.PlayerAnimator.SetBool("isAIThinking", aActivate);
        // Online, showing or hiding the AI thinking state also hides the leave marker.
        if (this.m_IsOnlineGame && this.m_UserLeave.activeSelf)
        {
            this.m_UserLeave.SetActive(false);
        }
    }

    public void DisplayPanelType(EHudPlayerPanelTypes aPanelType)
    {
        // Does nothing when the requested panel is already open.
        if (this.m_CurrentlyOpenedPlayerPanelType != aPanelType)
        {
            // The private overload switches on the stored panel type, not its argument. This call
            // therefore closes the old panel, the field is then updated, and the next call opens
            // the new one.
            DisplayPanelType(aPanelType, false);
            this.m_CurrentlyOpenedPlayerPanelType = aPanelType;
            DisplayPanelType(aPanelType, true);
        }
    }
    private void DisplayPanelType(EHudPlayerPanelTypes aPanelType, bool aOpen)
    {
        switch (this.m_CurrentlyOpenedPlayerPanelType)
        {
            case EHudPlayerPanelTypes.Points:
                this.PlayerAnimator.SetBool("Bool_Points", aOpen);
                break;
            case EHudPlayerPanelTypes.Meeple:
                this.PlayerAnimator.SetBool("Bool_MeepleInventory", aOpen);
                break;
            case EHudPlayerPanelTypes.Resource:
                // The resource panel sets both the meeple and the resource inventory bools; types
                // not listed here change no animator parameter.
                this.PlayerAnimator.SetBool("Bool_MeepleInventory", aOpen);
                this.PlayerAnimator.SetBool("Bool_ResourceInventory", aOpen);
                break;
        }
    }

    public void LockInput(bool aLockInput)
    {
        foreach (var lBlocker in this.InputBlockers)
        {
            lBlocker.SetActive(aLockInput);
        }
    }
}
