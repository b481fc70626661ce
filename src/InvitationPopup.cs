/*
 * Shows either a game invitation or a notice that a lobby was cancelled, and sends the player's
 * answer. SetGameDetails must come after Awake, because the cancelled layout reads the CanvasGroup
 * that Awake adds to the cancel button. It fills the texts and karma icons, and for invitations it
 * also fills the expansion and option icons through InitOptions. OK and cancel clicks lock input
 * with mBlockInputs and check the connection inside the delegate passed to OnSecureClick. They
 * then accept or decline by m_GameId and remove the screen. m_HasBeenAnswered records that an
 * answer was sent; if the screen is destroyed without one, OnDestroy declines the invite.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class InvitationPopup : allalor.screenmanager.BaseScreen
{
    public TextMeshProUGUI m_PopupTitleText;
    public TextMeshProUGUI m_TitleText;
    public TextMeshProUGUI m_PlayerCountText;
    public TextMeshProUGUI m_PlayerClockText;
    public TextMeshProUGUI m_MinRankText;
    public GameObject[] m_KarmaLevelObj;
    public Image m_RobotHotSwapImage;
    public Image m_FriendPresentImage;

    public GameObject m_ExpansionPrefab;
    public Transform m_ExpansionParent;

    [SerializeField]
    private Image mFieldsOption;
    [SerializeField]
    private Image mDeadTileOption;
    [SerializeField]
    private Image mTileListOption;

    [SerializeField]
    private Button m_OkButton;

    [SerializeField]
    private Button m_CancelButton;

    /// <summary>
    /// Every answer refers to this game id; it stays 0 until SetGameDetails stores it.
    /// </summary>
    private Int64 m_GameId;
    public Int64 GameId { get { return m_GameId; } }
    /// <summary>
    /// Set on the first click so a second click does nothing while the secured delegate is pending;
    /// cleared again when the connection check fails.
    /// </summary>
    private bool mBlockInputs = false;
    /// <summary>
    /// Stays false in the cancelled-lobby mode even after OK, so OnDestroy still runs its decline
    /// path in that mode.
    /// </summary>
    private bool m_HasBeenAnswered = false;
    private bool m_isDecline = false;

    /// <summary>
    /// The parts the screen's prefab holds: the expansion icon and the cancel button's canvas group.
    /// </summary>
    protected override void Awake()
    {
        base.Awake();
        m_ExpansionPrefab.AddComponent<ExpansionIcon>();
        m_CancelButton.gameObject.AddComponent<CanvasGroup>();
    }

    /// <summary>
    /// isDecline selects the cancelled-lobby layout: another title and message, no option icons,
    /// the cancel button hidden and OK centred. The inviter name is also stored on the DowManager.
    /// </summary>
    public void SetGameDetails(com.zenmerix.async.GameConfiguration aGameConfiguration, string aInviterName, Int64 aGameId, int aNbPlayers, bool isDecline = false)
    {
        MonoSingleton<AsmodeeManager>.Instance.DowManager.m_LastInviterName = aInviterName;
        m_isDecline = isDecline;

        mBlockInputs = false;
        // The robot swap icon is reset to its inactive colour on every call.
        m_RobotHotSwapImage.color = MonoSingleton<GameManager>.Instance.m_RobotSwapInactiveColor;
        if (!isDecline)
            m_TitleText.text = string.Format(LocalizationUtil.LocalizeString(ELocalizationSection.UI_HUD, "CARC_UI_CREATE_ONLINE_GAME_INVITATION_POPUP_MESSAGE"), aInviterName);
        else
            m_TitleText.text = string.Format(LorvaTor.Localization.LocalizationInterface.GetLocalizedText("UI_HUD/CARC_UI_LOBBY_CANCELLED_DETAIL"), aInviterName);

        m_PlayerCountText.text = aNbPlayers.ToString();
        m_PlayerClockText.text = TimeSpanUtil.GetTimeText(TimeSpan.FromSeconds(aGameConfiguration.timeout), EPlayerClockTimeFormat.HighestDivisibleMaxIsDays);

        // A minimum rank score of 0 means no limit: rated games show the no-restriction text and
        // unrated ones the unranked text. Any other value shows the label, a space and the score;
        // for example 1200 gives the label followed by 1200.
        if (aGameConfiguration.min_rankscore == 0)
        {
            m_MinRankText.text = string.Empty;
            if (aGameConfiguration.rated)
            {
                m_MinRankText.text = LocalizationUtil.LocalizeString(ELocalizationSection.UI_HUD, "CARC_UI_CREATE_ONLINE_GAME_OPTIONS_MIN_RANK_NO_RESTRICT");
            }
            else
            {
                m_MinRankText.text = LocalizationUtil.LocalizeString(ELocalizationSection.UI_HUD, "CARC_UI_CREATE_ONLINE_GAME_OPTIONS_MIN_RANK_UNRANKED");
            }
        }
        else
        {
            m_MinRankText.text = LocalizationUtil.LocalizeString(ELocalizationSection.UI_HUD, "CARC_UI_CREATE_ONLINE_GAME_OPTIONS_MIN_RANK_LABEL") + " " + aGameConfiguration.min_rankscore;
        }

        // The minimum karma is turned into a star rating only to pick one colour, and every karma
        // icon uses that colour.
        int karmaLevel = KarmaUtil.Get5StarRatingByKarmaLevel(aGameConfiguration.min_karma);
        Color color = KarmaUtil.GetColorByKarmaLevel(karmaLevel);

        // Icon i shows when min_karma reaches the i-th threshold in GameManager.m_KarmaLevel, so
        // that array needs at least as many entries as m_KarmaLevelObj. For example, thresholds 0,
        // 20, 40 with min_karma 25 show the first two icons.
        for (int i = 0; i < m_KarmaLevelObj.Length; ++i)
        {
            m_KarmaLevelObj[i].SetActive(aGameConfiguration.min_karma >= MonoSingleton<GameManager>.Instance.m_KarmaLevel[i]);
            m_KarmaLevelObj[i].GetComponent<Image>().color = color;
        }

        m_GameId = aGameId;

        if (!isDecline)
        {
            InitOptions(aGameConfiguration);
            m_PopupTitleText.text = LorvaTor.Localization.LocalizationInterface.GetLocalizedText("UI_HUD/CARC_UI_CREATE_ONLINE_GAME_INVITATION_POPUP_TITLE");
        }
        else
        {
            // The cancel button is hidden through alpha 0 and no interaction rather than
            // deactivated; the CanvasGroup it uses comes from Awake.
            CanvasGroup cancelButtonCanvasGroup = m_CancelButton.GetComponent<CanvasGroup>();
            cancelButtonCanvasGroup.alpha = 0;
            cancelButtonCanvasGroup.interactable = false;

            RectTransform okButtonRectTransform = m_OkButton.GetComponent<RectTransform>();
            // OK keeps its y and moves to x 0, the middle of its parent, because it is the only
            // visible button.
            okButtonRectTransform.localPosition = new Vector2(0f, okButtonRectTransform.localPosition.y);

            m_PopupTitleText.text = LorvaTor.Localization.LocalizationInterface.GetLocalizedText("UI_HUD/CARC_UI_LOBBY_CANCELLED_TITLE");
        }
    }

    private void InitOptions(com.zenmerix.async.GameConfiguration aConfiguration)
    {

        // The cast requires ExtractGameData to return a CarcGameConfigurationData for this
        // configuration.
        var carcGameData = (CarcGameConfigurationData)MonoSingleton<GameManager>.Instance.GameInfo.ExtractGameData(aConfiguration);

        MaskFlag expansion = new MaskFlag();
        expansion.FlagValue = carcGameData.GameVersions;

        // Walks every EGameVersion value and adds one icon under m_ExpansionParent for each value
        // whose bit is set in GameVersions; icons already there are not removed.
        foreach (EGameVersion value in System.Enum.GetValues(typeof(EGameVersion)))
        {
            if(expansion.HasFlag((int)value))
            {
                GameObject expansionObj = Instantiate(m_ExpansionPrefab);
                expansionObj.transform.SetParent(m_ExpansionParent);
                // Scale and position are reset after reparenting, so the icon takes the parent's
                // scale and sits at its origin.
                expansionObj.transform.localScale = Vector3.one;
                expansionObj.transform.localPosition = Vector3.zero;
                ExpansionIcon expansionIcon = expansionObj.GetComponent<ExpansionIcon>();
                expansionIcon.SetExpansion(value);
            }
        }


        MaskFlag optionMask = new MaskFlag();
        optionMask.FlagValue = carcGameData.GameOptions;

        // Each option icon is tinted, not hidden, according to whether its EOBO bit is set in
        // GameOptions.
        SetOption(mFieldsOption, optionMask.HasFlag((int)EOBO.Field));
        SetOption(mDeadTileOption, optionMask.HasFlag((int)EOBO.DeadTile));
        SetOption(mTileListOption, optionMask.HasFlag((int)EOBO.TileList));
    }

    /// <summary>
    /// The robot swap active and inactive colours serve as the on and off tints.
    /// </summary>
    private void SetOption(Image aImage, bool aActive)
    {
        if(aActive)
        {
            aImage.color = MonoSingleton<GameManager>.Instance.m_RobotSwapActiveColor;
        }
        else
        {
            aImage.color = MonoSingleton<GameManager>.Instance.m_RobotSwapInactiveColor;
        }
    }

    protected override void OnDestroy()
    {
        mBlockInputs = false;
        if (MonoSingleton<GenericEventManager>.Instance != null)
        {
        }

        // Closing the screen without an answer counts as one decline. The flag is set before the
        // calls, and the accept and cancel paths set it first, so those paths skip this block.
        if (!m_HasBeenAnswered)
        {
            m_HasBeenAnswered = true;
            MonoSingleton<AsmodeeManager>.Instance.DowManager.DeclineGameInvite(m_GameId);
            MonoSingleton<AsmodeeManager>.Instance.DowManager.RemoveInviteGameFromListDisplayedPopup(m_GameId);
        }

        base.OnDestroy();
    }

    /// <summary>
    /// In invite mode this accepts the invite; in cancelled-lobby mode it only closes. Both modes
    /// refresh the resume game list before removing the screen.
    /// </summary>
    public void OnOkClick()
    {
        if (!mBlockInputs)
        {
            mBlockInputs = true;
            OnSecureClick(delegate
            {
                if (MonoSingleton<ConnectionManager>.Instance.Connected)
                {
                    if (!m_isDecline)
                    {
                        m_HasBeenAnswered = true;
                        MonoSingleton<AsmodeeManager>.Instance.DowManager.AcceptGameInvite(m_GameId);
                    }
                    MonoSingleton<AsmodeeManager>.Instance.ForceRefreshResumeGameList();
                    MonoSingleton<allalor.screenmanager.ScreenManager>.Instance.RemoveScreen(this);
                }
                else
                {
                    // Input is unlocked so the player can try again after the error popup.
                    mBlockInputs = false;
                    NetworkError();
                }
            });
        }
    }

    /// <summary>
    /// Declines the invite and drops the game from the displayed-popup list, the same pair of calls
    /// OnDestroy makes for an unanswered popup.
    /// </summary>
    public void OnCancelClick()
    {
        if (!mBlockInputs)
        {
            mBlockInputs = true;
            OnSecureClick(delegate
            {
                if (MonoSingleton<ConnectionManager>.Instance.Connected)
                {
                    m_HasBeenAnswered = true;
                    MonoSingleton<AsmodeeManager>.Instance.DowManager.DeclineGameInvite(m_GameId);
                    MonoSingleton<AsmodeeManager>.Instance.DowManager.RemoveInviteGameFromListDisplayedPopup(m_GameId);
                    MonoSingleton<allalor.screenmanager.ScreenManager>.Instance.RemoveScreen(this);
                }
                else
                {
                    mBlockInputs = false;
                    NetworkError();
                }
            });
        }
    }

    private void OnDeclineInvite()
    {
        mBlockInputs = false;
        OnSecureClick(delegate
        {
            MonoSingleton<allalor.screenmanager.ScreenManager>.Instance.RemoveScreen(this);
        });
    }

    private void NetworkError()
    {
        mBlockInputs = false;
        // The popup callback removes this screen whatever result it receives.
        GenericPopup.Show(
                "CARC_ERROR_MAIN_MENU_POPUP_NO_CONNECTION",
                ELocalizationSection.Error_msg,
                GenericPopup.EPopupButtons.Ok,
                (GenericPopup.EPopupResult resultCallback) => {
                    MonoSingleton<allalor.screenmanager.ScreenManager>.Instance.RemoveScreen(this);
                    return;
                }
            );
    }
}
