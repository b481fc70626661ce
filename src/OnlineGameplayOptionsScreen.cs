/*
 * Lets the player set the online game's clock, auto-play swap, minimum karma and minimum rank,
 * then writes them into the game configuration and the saved preferences. The duration lives in
 * m_CurrentTimeSpan. The plus and minus buttons step it by a day, hour or minute and move the
 * slider to match, while a drag maps the slider back to a duration through two parallel step
 * tables loaded in Awake. Karma and rank are indices into GameManager's threshold lists, capped at
 * start to what the local player has reached and then cycled by clicks.
 */
using allalor.screenmanager;
using System;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class OnlineGameplayOptionsScreen : GameCreationBaseScreen
{
    #region Private Members
    [Header("HotBotSwap")]
    [SerializeField]
    private Slider m_HotBotSwapSlider = null;
    [SerializeField]
    private SliderToggleButton mHotBotSwapButtonScript = null;

    [Header("Duration")]
    [SerializeField]
    private Slider m_DurationSlider = null;
    [SerializeField]
    private TextMeshProUGUI m_DurationText = null;
    /// <summary>
    /// Game length steps in milliseconds, set in Awake. The searches in UpdateSlider and
    /// UpdateTimeSpan need ascending values, at least two entries, and the same length as
    /// m_GameClockSliderInterval, whose entry at each index is the slider position for that step.
    /// </summary>
    [SerializeField]
    private int[] m_GameClockInterval = null;
    [SerializeField]
    private float[] m_GameClockSliderInterval = null;

    [Header("Karma")]
    [SerializeField]
    private GameObject[] m_KarmaLevelObj = null;

    [Header("Rank")]
    [SerializeField]
    private AutoLocalizationTMP m_RankText = null;
    #endregion

    #region static
    private const int ONE_DAY_IN_MILISECOND = 86400000;
    private const int ONE_HOUR_IN_MILISECOND = 3600000;
    private const int ONE_MINUTE_IN_MILISECOND = 60000;
    #endregion

    #region Inspector
    /// <summary>
    /// Offset passed to the tooltip that OnHotBotSwapInfoClick anchors to the auto-play slider.
    /// </summary>
    [SerializeField]
    private Vector3 m_ToolTipOffset;
    #endregion
    /// <summary>
    /// Set by the duration buttons just before UpdateSlider moves the slider. The next
    /// OnDurationSliderValueChanged then returns once, instead of remapping the slider into a
    /// rounded duration that would replace the exact stepped one.
    /// </summary>
    private bool m_SliderValueChangedWithBtn = false;
    private TimeSpan m_CurrentTimeSpan = TimeSpan.Zero;
    /// <summary>
    /// The karma thresholds the local player has reached, a prefix of GameManager's list built in
    /// InitKarma; m_CurrentKarmaLevel indexes it.
    /// </summary>
    private List<int> m_KarmaLevel = new List<int>();
    protected int m_CurrentKarmaLevel;
    /// <summary>
    /// Index into GameManager's full rank list; 0 means an unranked game.
    /// </summary>
    private int m_CurrentRankLevel;

    #region Unity Methods

    protected override void Awake()
    {
        base.Awake();
        m_PreviousScreen = EScreen.GameplayOptionsScreen;
        m_NextScreen = EScreen.GameOverviewScreen;
        // The game length steps (milliseconds) and their slider positions, from the screen's layout data.
        Dictionary<string, float[]> lSteps = Snowstorm.Serialization.Json.Json.FromJson<Dictionary<string, float[]>>(Resources.Load<TextAsset>("OnlineGameClockSteps").text);
        // JSON numbers come back as floats, so the clock steps are cast to int milliseconds.
        m_GameClockInterval = Array.ConvertAll(lSteps["Clock"], v => (int)v);
        m_GameClockSliderInterval = lSteps["Slider"];
        // The karma stars of the screen's prefab, one per karma level.
        m_KarmaLevelObj = new GameObject[MonoSingleton<GameManager>.Instance.m_KarmaLevel.Count];
        // Stars are created here as Image children of this screen, one per entry in GameManager's
        // karma list; SetKarmaLevel later shows and colours them.
        for (int i = 0; i < m_KarmaLevelObj.Length; i++)
        {
            m_KarmaLevelObj[i] = new GameObject("KarmaStar", typeof(Image));
            m_KarmaLevelObj[i].transform.SetParent(transform);
        }
    }

    protected override void Start()
    {
        base.Start();

        // The local player's karma and rank score cap which karma and rank levels can be chosen.
        com.zenmerix.Player lFentaTec = MonoSingleton<NordadexManager>.Instance.CydaVel.GetMyPlayer();
        InitKarma(lFentaTec);
        InitRank(lFentaTec);

        m_SliderValueChangedWithBtn = false;
        // The saved duration is in seconds, matching the (int)TotalSeconds written in
        // SaveGamePrefs; with none saved the game length starts at the first step.
        m_CurrentTimeSpan = MonoSingleton<IglooSaveGameManager>.Instance.DataGamePrefs.m_OnlineGameDuration > 0 ? TimeSpan.FromSeconds(MonoSingleton<IglooSaveGameManager>.Instance.DataGamePrefs.m_OnlineGameDuration) : TimeSpan.FromMilliseconds(m_GameClockInterval[0]);
        UpdateSlider();

        // A private game forces auto-play swap off and locks the slider. Otherwise the slider
        // restores the saved choice, where 1 means on, as SaveGamePrefs reads it back.
        if (m_InitInfo.IsPrivateGame)
        {
            mHotBotSwapButtonScript.Activate(false);
            m_HotBotSwapSlider.interactable = false;
            m_HotBotSwapSlider.value = 0f;
        }
        else if (MonoSingleton<IglooSaveGameManager>.Instance.DataGamePrefs.m_OnlineAutoPlayActivated)
        {
            m_HotBotSwapSlider.value = 1f;
        }
        else
        {
            m_HotBotSwapSlider.value = 0f;
        }
    }
    #endregion

    #region Button Methods

    public void OnHotBotSwapClick()
    {
        MonoSingleton<AmplitudeManager>.Instance.ScreenDisplay(AmplitudeContext.menu, AmplitudeScreen.not_applicable, Screen, AmplitudeNavAction.create_game_option_auto_play, AmplitudeOtherAction.not_applicable);
    }
    public void OnHotBotSwapInfoClick()
    {
        MonoSingleton<AmplitudeManager>.Instance.ScreenDisplay(AmplitudeContext.menu, AmplitudeScreen.not_applicable, Screen, AmplitudeNavAction.create_game_option_auto_play_information, AmplitudeOtherAction.not_applicable);

        TooltipScreen lTooltipScreen = MonoSingleton<ScreenManager>.Instance.AttachScreen(EScreen.TooltipScreen, EScreen.None, null, true) as TooltipScreen;
        // Anchors the tooltip to the auto-play slider, offset by m_ToolTipOffset, with a localized
        // title and description.
        lTooltipScreen.SetInfo(this, m_HotBotSwapSlider.transform, m_ToolTipOffset, LocalizationUtil.LocalizeString(ELocalizationSection.UI_HUD, "CARC_UI_CREATE_ONLINE_GAME_OPTIONS_BOT_HOT_SWAP_LABEL"), LocalizationUtil.LocalizeString(ELocalizationSection.UI_HUD, "CARC_UI_CREATE_ONLINE_GAME_OPTIONS_BOT_HOT_SWAP_INFO"));
    }

    public void OnDurationPlusClick()
    {
        // The span never steps above the last table entry; once it reaches that entry the button
        // neither changes nor logs anything.
        if (m_CurrentTimeSpan.TotalMilliseconds >= m_GameClockInterval[m_GameClockInterval.Length - 1]) { return; }
        MonoSingleton<AmplitudeManager>.Instance.ScreenDisplay(AmplitudeContext.menu, AmplitudeScreen.not_applicable, Screen, AmplitudeNavAction.create_game_option_duration_plus, AmplitudeOtherAction.not_applicable);

        m_SliderValueChangedWithBtn = true;
        // For example, 23 hours has Hours above 0 and no days, so it gains one hour and becomes
        // one day; the next click then adds a whole day.
        m_CurrentTimeSpan = m_CurrentTimeSpan.Add(GetClockInterval(m_CurrentTimeSpan, true));
        UpdateSlider();
    }

    public void OnDurationMinusClick()
    {
        // The span never steps below the first table entry; at that entry the button does nothing.
        if (m_CurrentTimeSpan.TotalMilliseconds <= m_GameClockInterval[0]) { return; }
        MonoSingleton<AmplitudeManager>.Instance.ScreenDisplay(AmplitudeContext.menu, AmplitudeScreen.not_applicable, Screen, AmplitudeNavAction.create_game_option_duration_minus, AmplitudeOtherAction.not_applicable);

        m_SliderValueChangedWithBtn = true;
        // Stepping down uses the smaller unit at a boundary: exactly one day loses an hour to
        // become 23 hours, and exactly one hour loses a minute to become 59 minutes.
        m_CurrentTimeSpan = m_CurrentTimeSpan.Subtract(GetClockInterval(m_CurrentTimeSpan, false));
        UpdateSlider();
    }

    public void OnDurationSliderValueChanged()
    {
        if (m_SliderValueChangedWithBtn) { m_SliderValueChangedWithBtn = false; return; }
        MonoSingleton<AmplitudeManager>.Instance.ScreenDisplay(AmplitudeContext.menu, AmplitudeScreen.not_applicable, Screen, AmplitudeNavAction.create_game_option_duration, AmplitudeOtherAction.not_applicable);

        // Only a drag reaches here; it logs the event and derives the span from the slider.
        UpdateTimeSpan();
    }

    public void OnKarmaClick()
    {
        SetAmplitude(AmplitudeNavAction.create_game_option_minimum_karma);
        // Cycles through the reachable karma levels and wraps around. With three reachable levels,
        // clicks go 0, 1, 2, 0; with none, the level stays at 0.
        SetKarmaLevel(m_KarmaLevel.Count > 0 ? (m_CurrentKarmaLevel + 1) % m_KarmaLevel.Count : 0);
    }

    public void OnRankClick()
    {
        MonoSingleton<AmplitudeManager>.Instance.ScreenDisplay(AmplitudeContext.menu, AmplitudeScreen.not_applicable, Screen, AmplitudeNavAction.create_game_option_minimum_rank, AmplitudeOtherAction.not_applicable);
        // Cycles through every entry of GameManager's rank list, not only the ones the player has
        // reached, and wraps to 0, which makes the game unranked.
        MonoSingleton<GameManager>.Instance.GameInfo.IsRanked = SetRankLevel((m_CurrentRankLevel + 1) % MonoSingleton<GameManager>.Instance.m_RankLevel.Count);
    }
    #endregion

    /// <summary>
    /// Builds the configuration before the base navigation runs: the clock in whole seconds,
    /// privacy, ranking, and the karma and rank thresholds looked up by index in GameManager's
    /// lists. The karma index is valid there because InitKarma trims entries only from the top, so
    /// its indices match GameManager's.
    /// </summary>
    protected override void OnNavigateNextScreen()
    {
        // The configuration of the online game: clock, ranking, minimum karma and rank.
        m_InitInfo.Configuration = new com.zenmerix.async.GameConfiguration { timeout = (int)m_CurrentTimeSpan.TotalSeconds, @private = m_InitInfo.IsPrivateGame, rated = MonoSingleton<GameManager>.Instance.GameInfo.IsRanked, min_karma = MonoSingleton<GameManager>.Instance.m_KarmaLevel[m_CurrentKarmaLevel], min_rankscore = MonoSingleton<GameManager>.Instance.m_RankLevel[m_CurrentRankLevel] };
        base.OnNavigateNextScreen();
    }

    protected override void SaveGamePrefs()
    {
        base.SaveGamePrefs();
        if (MonoSingleton<IglooSaveGameManager>.IsInstantiated)
        {
            // Saves auto-play as on only when the slider is exactly 1, and saves the duration in
            // whole seconds, the unit Start reads back.
            MonoSingleton<IglooSaveGameManager>.Instance.SaveOnlineGameOptionPrefs(m_HotBotSwapSlider.value == 1f, (int)m_CurrentTimeSpan.TotalSeconds, m_CurrentKarmaLevel, m_CurrentRankLevel);
        }
    }

    /// <summary>
    /// Finds the first step at index 1 or above that is not below the current span, falling back to
    /// the last step, then interpolates between that step's slider position and the previous one.
    /// With steps 0, 60000 and 3600000 ms at positions 0, 0.5 and 1, a 30-minute span (1800000 ms)
    /// picks index 2. That gives t = 1740000 / 3540000 ≈ 0.49, so the slider goes to about 0.75.
    /// Mathf.Lerp clamps t, so a span outside the table pins the slider to an end.
    /// </summary>
    private void UpdateSlider()
    {
        int lMaxIndex = m_GameClockInterval.Length - 1;
        for (int i = 1; i < m_GameClockInterval.Length; i++)
        {
            if (m_CurrentTimeSpan.TotalMilliseconds > m_GameClockInterval[i])
            {
                continue;
            }
            lMaxIndex = i;
            break;
        }

        m_DurationSlider.value = Mathf.Lerp(m_GameClockSliderInterval[lMaxIndex - 1], m_GameClockSliderInterval[lMaxIndex], ((float)m_CurrentTimeSpan.TotalMilliseconds - m_GameClockInterval[lMaxIndex - 1]) / (m_GameClockInterval[lMaxIndex] - m_GameClockInterval[lMaxIndex - 1]));
        UpdateDurationText();
    }

    /// <summary>
    /// Works as the inverse of UpdateSlider, searching the slider positions instead. With the same
    /// tables, a slider at 0.75 picks index 2 with t = 0.5. That gives 1830000 ms (30.5 minutes)
    /// before TimeSpanUtil.RoundTimeSpan rounds it.
    /// </summary>
    private void UpdateTimeSpan()
    {
        int lMaxIndex = m_GameClockSliderInterval.Length - 1;
        for (int i = 1; i < m_GameClockSliderInterval.Length; i++)
        {
            if (m_DurationSlider.value > m_GameClockSliderInterval[i])
            {
                continue;
            }
            lMaxIndex = i;
            break;
        }
        TimeSpan lTimeSpan = TimeSpan.FromMilliseconds(Mathf.RoundToInt(Mathf.Lerp(m_GameClockInterval[lMaxIndex - 1], m_GameClockInterval[lMaxIndex], (m_DurationSlider.value - m_GameClockSliderInterval[lMaxIndex - 1]) / (m_GameClockSliderInterval[lMaxIndex] - m_GameClockSliderInterval[lMaxIndex - 1]))));
        m_CurrentTimeSpan = TimeSpanUtil.RoundTimeSpan(lTimeSpan);        
        UpdateDurationText();
    }

    private void UpdateDurationText()
    {
        m_DurationText.text = TimeSpanUtil.GetTimeText(m_CurrentTimeSpan, EPlayerClockTimeFormat.HighestDivisibleMaxIsDays);
    }    

    /// <summary>
    /// Increments step by a day once the span has any days, by an hour once it has any hours, and
    /// otherwise by a minute. Decrements look one unit higher so that a boundary is not skipped:
    /// two or more days step by a day; more than one hour, or one day with no extra hours, steps by
    /// an hour; anything else steps by a minute.
    /// </summary>
    private TimeSpan GetClockInterval(TimeSpan aTimeSpan, bool aIncrement)
    {
        if (aIncrement)
        {
            if (aTimeSpan.Days > 0)
            {
                return TimeSpan.FromMilliseconds(ONE_DAY_IN_MILISECOND);
            }
            else if (aTimeSpan.Hours > 0)
            {
                return TimeSpan.FromMilliseconds(ONE_HOUR_IN_MILISECOND);
            }
            else
            {
                return TimeSpan.FromMilliseconds(ONE_MINUTE_IN_MILISECOND);
            }
        }
        else
        {
            if (aTimeSpan.Days > 1)
            {
                return TimeSpan.FromMilliseconds(ONE_DAY_IN_MILISECOND);
            }
            else if (aTimeSpan.Hours > 1 || (aTimeSpan.Hours == 0 && aTimeSpan.Days == 1))
            {
                return TimeSpan.FromMilliseconds(ONE_HOUR_IN_MILISECOND);
            }
            else
            {
                return TimeSpan.FromMilliseconds(ONE_MINUTE_IN_MILISECOND);
            }
        }
    }


    #region Karma
    /// <summary>
    /// Runs only for online games. It walks GameManager's karma thresholds from the highest down,
    /// dropping each one the player has not reached and stopping at the first reached one, which
    /// becomes the fallback level. A saved level outside the reachable list, or above the player's
    /// karma, is replaced by that fallback. For example, thresholds 0, 50 and 100 with karma 70
    /// drop 100 and give fallback 1, so a saved 2 becomes 1.
    /// </summary>
    private void InitKarma(com.zenmerix.Player aFentaTec)
    {
        if (MonoSingleton<GameManager>.Instance.GameInfo.IsOnline)
        {
            int aMyKarmaLevel = 0;
            if (m_KarmaLevelObj.Length > 0)
            {
                m_KarmaLevel = new List<int>(MonoSingleton<GameManager>.Instance.m_KarmaLevel);
                for (int i = m_KarmaLevel.Count - 1; i >= 0; --i)
                {
                    if (aFentaTec.karma >= m_KarmaLevel[i])
                    {
                        aMyKarmaLevel = i;
                        break;
                    }
                    else
                    {
                        m_KarmaLevel.RemoveAt(i);
                    }
                }
            }

            int lKarmaLevel = MonoSingleton<IglooSaveGameManager>.Instance.DataGamePrefs.m_OnlineKarmaLevel;
            if (lKarmaLevel >= m_KarmaLevel.Count || m_KarmaLevel[lKarmaLevel] > aFentaTec.karma)
            {
                lKarmaLevel = aMyKarmaLevel;
            }
            SetKarmaLevel(lKarmaLevel);
        }
    }

    /// <summary>
    /// Shows the stars up to and including aLevel, all in that level's colour, and records the
    /// level; level 2, for instance, shows the first three stars.
    /// </summary>
    protected void SetKarmaLevel(int aLevel)
    {
        if (m_KarmaLevelObj == null) return;

        Color lKarmaColor = KarmaUtil.GetColorByKarmaLevel(aLevel);
        for (int i = 0; i < m_KarmaLevelObj.Length; ++i)
        {
            m_KarmaLevelObj[i].SetActive((i <= aLevel));
            m_KarmaLevelObj[i].GetComponent<Image>().color = lKarmaColor;
        }

        m_CurrentKarmaLevel = aLevel;
    }

    #endregion

    #region Rank
    /// <summary>
    /// Applies the same capping as InitKarma, but against rank score and on a local copy, so later
    /// rank clicks still cycle through GameManager's full list. The resulting level also decides
    /// whether the game is ranked.
    /// </summary>
    private void InitRank(com.zenmerix.Player aFentaTec)
    {
        int lMyRankLevel = 0;
        List<int> lRankLevel = new List<int>(MonoSingleton<GameManager>.Instance.m_RankLevel);
        for (int i = lRankLevel.Count - 1; i >= 0; --i)
        {
            if (aFentaTec.rank_score >= lRankLevel[i])
            {
                lMyRankLevel = i;
                break;
            }
            else
            {
                lRankLevel.RemoveAt(i);
            }
        }

        int lCurrentRankLevel = MonoSingleton<IglooSaveGameManager>.Instance.DataGamePrefs.m_OnlineRankLevel;

        if (lCurrentRankLevel >= lRankLevel.Count || lRankLevel[lCurrentRankLevel] > aFentaTec.rank_score)
        {
            lCurrentRankLevel = lMyRankLevel;
        }
        MonoSingleton<GameManager>.Instance.GameInfo.IsRanked = SetRankLevel(lCurrentRankLevel);

    }

    /// <summary>
    /// Level 0 shows the unranked label and returns false. Level 1 shows the no-restriction label.
    /// Higher levels show the localized setting text followed by that threshold from GameManager's
    /// list. Every level except 0 returns true, which callers store as IsRanked.
    /// </summary>
    private bool SetRankLevel(int aLevel)
    {
        if (aLevel == 0)
        {
            m_RankText.SetNewKey(ELocalizationSections.UI_HUD.CARC_UI_CREATE_ONLINE_GAME_OPTIONS_MIN_RANK_UNRANKED.ToString());
        }
        else if (aLevel == 1)
        {
            m_RankText.SetNewKey(ELocalizationSections.UI_HUD.CARC_UI_CREATE_ONLINE_GAME_OPTIONS_MIN_RANK_NO_RESTRICT.ToString());
        }
        else
        {
            string lText = LocalizationUtil.LocalizeString(ELocalizationSections.ESections.UI_HUD, ELocalizationSections.UI_HUD.CARC_UI_CREATE_ONLINE_GAME_OPTIONS_MIN_RANK_SETTING.ToString());
            lText += " ";
            lText += MonoSingleton<GameManager>.Instance.m_RankLevel[aLevel];
            m_RankText.SetNewKey(lText);
        }
        m_CurrentRankLevel = aLevel;
        if (m_CurrentRankLevel == 0)
        {
            return false;
        }
        return true;
    }
    #endregion
}
