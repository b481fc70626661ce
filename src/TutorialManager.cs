using System;
using System.Collections;
using System.Collections.Generic;
using LorvaTor.TutorialModule;
using RentaBex.WelviNor.Allalor.Domain.GameState.Events;
using UnityEngine;

/// <summary>
/// Runs the base game's tutorial in its tutorial scene; Instance is null elsewhere. The player
/// plays an AI with the tutorial's deck; each step shows its text and waits for what its kind
/// names, the last one goes back to the menu. The result screen's steps come in between when the
/// end-of-game count reaches an unfinished road, city or monastery.
/// </summary>
public class TutorialManager : MonoBehaviour
{
    public const string TUTORIAL_FILE = "Tutorials/Base";

    public enum ETutorialStep
    {
        // Waits for a click on the popup.
        STEP_CLICK,
        // Waits for the player's tile to be put down.
        STEP_PLACETILE,
        // Waits for the player's meeple.
        STEP_PLACEMEEPLE,
        // The player's turn with a meeple or none; waits for the end of the turn.
        STEP_PLACEMEEPLE2,
        // Waits for the end of the player's turn.
        STEP_CONFIRM,
        // Waits for the end of the AI's turn.
        STEP_AI_TURN,
        // Waits for the step's seconds.
        STEP_WAIT,
        // Waits for the end of the game.
        STEP_FREEPLAY,
        // Waits for a click, then leaves the tutorial.
        STEP_END,
        STEP_WAIT_RESULT_ROAD_CLICK,
        STEP_WAIT_RESULT_CITY_CLICK,
        STEP_WAIT_RESULT_MONASTERY_CLICK
    }

    public static TutorialManager Instance
    {
        get;
        private set;
    }

    public TutorialPopup m_Popup;

    public ETutorialStep TutorialStep
    {
        get;
        private set;
    }

    readonly List<ETutorialStep> m_Steps = new List<ETutorialStep>();
    readonly List<string> m_TextKeys = new List<string>();
    readonly List<float> m_Seconds = new List<float>();
    readonly List<string> m_Deck = new List<string>();
    int m_StepIndex = -1;
    bool m_IsQuitting;

    private void Awake()
    {
        Instance = this;
        Load();
        SetUpGame(1 << (int)EGameVersion.Base, m_Deck);
        m_Popup.OnTooltipClicked += OnPopupClicked;
    }

    private void OnDestroy()
    {
        if (Instance == this)
        {
            Instance = null;
        }
    }

    /// <summary>
    /// Reads the tutorial file: the "deck" line (tile names in the order they are drawn), then a
    /// step a line: its ETutorialStep, its text key and, for STEP_WAIT, the seconds. The result
    /// screen's steps are listed for their texts; they come when the result screen asks.
    /// </summary>
    void Load()
    {
        foreach (string tLine in Resources.Load<TextAsset>(TUTORIAL_FILE).text.Split('\n'))
        {
            string[] tTokens = tLine.Trim().Split(' ');
            if (tTokens[0].Length == 0 || tTokens[0].StartsWith("#"))
            {
                continue;
            }
            if (tTokens[0] == "deck")
            {
                m_Deck.AddRange(tTokens);
                m_Deck.RemoveAt(0);
                continue;
            }
            m_Steps.Add((ETutorialStep)Enum.Parse(typeof(ETutorialStep), tTokens[0]));
            m_TextKeys.Add(tTokens[1]);
            m_Seconds.Add(tTokens.Length > 2 ? float.Parse(tTokens[2], System.Globalization.CultureInfo.InvariantCulture) : 0f);
        }
    }

    /// <summary>
    /// A tutorial game: the player and an easy AI, the versions of aVersionMask and no options;
    /// the tiles are drawn in the order of aDeck (tile names).
    /// </summary>
    public static void SetUpGame(int aVersionMask, List<string> aDeck)
    {
        CarcGameInfo tInfo = MonoSingleton<GameManager>.Instance.GameInfo;
        tInfo.Reset();
        tInfo.SetExpansion(aVersionMask);
        List<string> tNames = new List<string>() { LocalizationUtil.LocalizeString(ELocalizationSection.UI_HUD, "CARC_TUTO_PLAYER_NAME"), LocalizationUtil.LocalizeString(ELocalizationSection.UI_HUD, "CARC_TUTO_AI_NAME") };
        tInfo.AddPlayer(ECreatePlayerType.None, tNames[0], 0, 0, 0);
        tInfo.AddPlayer(ECreatePlayerType.AIEasy, tNames[1], 1, 1, 1);
        List<TileData> tTiles = MonoSingleton<TileManager>.Instance.CreateGameTiles(tInfo.GameVersions);
        List<int> tDeck = new List<int>();
        foreach (string tName in aDeck)
        {
            tDeck.Add(tTiles.Find(t => t.m_Name == tName && !t.IsStartingTile && !tDeck.Contains(t.m_Key)).m_Key);
        }
        List<int> tIds = new List<int>() { 0, 1 };
        tInfo.CarcGameState.Events.Add(new StartGameEvent(0, aVersionMask, 0, tDeck, tIds, tIds, new List<int>() { (int)ECreatePlayerType.None, (int)ECreatePlayerType.AIEasy }, tNames, tIds));
    }

    private void Update()
    {
        GameInstance tGame = MonoSingleton<GameManager>.Instance.Game;
        if (tGame == null || !tGame.GameStarted || m_IsQuitting)
        {
            return;
        }
        if (m_StepIndex < 0)
        {
            tGame.GameFlow.OnConfirmTilePlacement += OnConfirmTilePlacement;
            tGame.GameFlow.OnConfirmEndTurn += OnConfirmEndTurn;
            NextStep();
        }
        if (TutorialStep == ETutorialStep.STEP_FREEPLAY && tGame.GameFlow.IsGameOver())
        {
            NextStep();
        }
    }

    void NextStep()
    {
        m_StepIndex++;
        while (m_Steps[m_StepIndex] >= ETutorialStep.STEP_WAIT_RESULT_ROAD_CLICK)
        {
            m_StepIndex++;
        }
        TutorialStep = m_Steps[m_StepIndex];
        m_Popup.Show(m_TextKeys[m_StepIndex]);
        if (TutorialStep == ETutorialStep.STEP_WAIT)
        {
            StartCoroutine(WaitForSeconds(m_Seconds[m_StepIndex]));
        }
    }

    IEnumerator WaitForSeconds(float aSeconds)
    {
        yield return new WaitForSeconds(aSeconds);
        NextStep();
    }

    static bool IsHumanTurn()
    {
        return MonoSingleton<GameManager>.Instance.GameInfo.CurrentPlayer.Agent.PlayerType == EPlayerType.Human;
    }

    void OnConfirmTilePlacement()
    {
        if (TutorialStep == ETutorialStep.STEP_PLACETILE && IsHumanTurn())
        {
            NextStep();
        }
    }

    void OnConfirmEndTurn()
    {
        if (((TutorialStep == ETutorialStep.STEP_CONFIRM || TutorialStep == ETutorialStep.STEP_PLACEMEEPLE2) && IsHumanTurn())
            || (TutorialStep == ETutorialStep.STEP_AI_TURN && !IsHumanTurn()))
        {
            NextStep();
        }
    }

    void OnPopupClicked()
    {
        if (TutorialStep >= ETutorialStep.STEP_WAIT_RESULT_ROAD_CLICK)
        {
            // Back to the step the result screen came in.
            TutorialStep = m_Steps[m_StepIndex];
            m_Popup.Show(m_TextKeys[m_StepIndex]);
        }
        else if (TutorialStep == ETutorialStep.STEP_CLICK)
        {
            NextStep();
        }
        else if (TutorialStep == ETutorialStep.STEP_END)
        {
            Quit();
            MonoSingleton<GameManager>.Instance.QuitGame(EScreen.MainMenuScreen);
        }
    }

    /// <summary>
    /// The pause menu waits while the popup asks for a click.
    /// </summary>
    public bool CanOpenPauseMenu()
    {
        return TutorialStep != ETutorialStep.STEP_CLICK && TutorialStep != ETutorialStep.STEP_END && TutorialStep < ETutorialStep.STEP_WAIT_RESULT_ROAD_CLICK;
    }

    /// <summary>
    /// The player's meeple is down: the next step asks for the confirmation.
    /// </summary>
    public void ConfirmPlaceMeeple()
    {
        NextStep();
    }

    /// <summary>
    /// The player may confirm the turn once a meeple is down.
    /// </summary>
    public void OnMeeplePlaced2(bool aHasMeeple)
    {
        if (aHasMeeple)
        {
            MonoSingleton<GameManager>.Instance.Game.HUD.ActivateCheckmarkButton();
        }
        else
        {
            MonoSingleton<GameManager>.Instance.Game.HUD.DeactivateCheckmarkButton();
        }
    }

    /// <summary>
    /// The result screen reached a feature the tutorial explains: its text shows until a click.
    /// </summary>
    public void SetStepResultScreen(ETutorialStep aStep)
    {
        TutorialStep = aStep;
        m_Popup.Show(m_TextKeys[m_Steps.IndexOf(aStep)]);
    }

    /// <summary>
    /// Leaves the tutorial: its popup closes and it stops listening to the game.
    /// </summary>
    public void Quit()
    {
        m_IsQuitting = true;
        m_Popup.Show(null);
        StopAllCoroutines();
        if (MonoSingleton<GameManager>.Instance.Game != null && MonoSingleton<GameManager>.Instance.Game.GameFlow != null)
        {
            MonoSingleton<GameManager>.Instance.Game.GameFlow.OnConfirmTilePlacement -= OnConfirmTilePlacement;
            MonoSingleton<GameManager>.Instance.Game.GameFlow.OnConfirmEndTurn -= OnConfirmEndTurn;
        }
    }
}
