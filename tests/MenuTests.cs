/*
 * Drives the menus end to end through the program booted by ProgramTest: a local game's setup from
 * players to loading, the options, settings and rules-and-tutorials screens, popups and tooltips,
 * and the in-game list of tiles left. Each test boots, then calls the screens' own click handlers
 * in the order a player would, fetching each next screen with Shown and reading private fields by
 * name with Field. Console output is captured so that Application.OpenURL lines can be checked,
 * and most tests end with AssertNoException.
 */
using Billing;
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using allalor.igloo.managers;
using allalor.screenmanager;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The menus from the program's start: game setup, options, rules and tutorials, popups.
public class MenuTests : ProgramTest
{
    private readonly TextWriter m_OldOut = Console.Out;
    private readonly StringWriter m_Out = new StringWriter();

    public MenuTests()
        : base(true)
    {
        // Every Console write from here on, including the Application.OpenURL lines the options
        // tests look for, goes to m_Out.
        Console.SetOut(m_Out);
    }

    public override void Dispose()
    {
        // Base teardown runs first, while output is still captured, and only then is the console
        // restored.
        base.Dispose();
        Console.SetOut(m_OldOut);
    }

    private static T Open<T>(EScreen aScreen, object aInfos = null) where T : BaseScreen
    {
        // Opens aScreen with aInfos without going through the menus, runs the host before handing
        // the screen back, and casts it, which throws if the screen is not a T.
        BaseScreen tScreen = ScreenManager.Instance.AttachScreen(aScreen, EScreen.MainMenuScreen, aInfos);
        Host.Run(2);
        return (T)tScreen;
    }

    /// <summary>The main menu's local game: the setup's first screen.</summary>
    private static PlayerSelectionScreen NewLocalGame()
    {
        // Both helpers press a main menu button and return the screen that button should open.
        Shown<MainMenuScreen>(EScreen.MainMenuScreen).OnLocalGameClick();
        return Shown<PlayerSelectionScreen>(EScreen.PlayerSelectionScreen);
    }

    private static OptionScreen Options()
    {
        Shown<MainMenuScreen>(EScreen.MainMenuScreen).OnOptionClick();
        return Shown<OptionScreen>(EScreen.OptionScreen);
    }

    private static CarcGameInfo GameInfo
    {
        get { return GameManager.Instance.GameInfo; }
    }

    [Fact]
    public void SetupFlowLoadsTheChosenGameAndItsChoicesComeBack()
    {
        Boot(300);
        // Every expansion is sold: the test records the purchase of one through the billing stand-in.
        BillingService.RecordPurchase("River");

        PlayerSelectionScreen tPlayers = NewLocalGame();
        PlayerSelection tSelection = Field<PlayerSelection>(tPlayers, "m_PlayerSelection");
        Button tNext = Field<Button>(tPlayers, "m_NextButton");
        // Removing slot 0's AI disables Next; adding an AI and picking level 0 enables it again,
        // and that AI becomes the AIHard player in the final list.
        tSelection.OnRemoveAIClick(0);
        Assert.False(tNext.interactable);
        tSelection.OnAddAIClick();
        tSelection.OnAILevelClick(0);
        Assert.True(tNext.interactable);
        tPlayers.OnNextClick();

        ExpansionSelectionScreen tExpansions = Shown<ExpansionSelectionScreen>(EScreen.ExpansionSelectionScreen);
        // Leaves out the base game's row; of the other eight, only River, the one bought, has a
        // usable slider and an animator that is not Locked.
        CreateGameExpansion[] tRows = tExpansions.GetComponentsInChildren<CreateGameExpansion>().Where(r => r.Expansion != EGameVersion.Base).ToArray();
        Assert.Equal(8, tRows.Length);
        foreach (CreateGameExpansion tRow in tRows)
        {
            Assert.Equal(tRow.Expansion == EGameVersion.River, Field<Slider>(tRow, "m_ActivationSlider").interactable);
            Assert.Equal(tRow.Expansion != EGameVersion.River, Field<Animator>(tRow, "m_ActivationAnimator").GetBool("Locked"));
        }
        // A row's info: the expansion's popup, closed by its close button.
        tRows.First(r => r.Expansion == EGameVersion.Abbot).OnInfoClick(true);
        CreateGameExpansionInfoPopup tInfo = Shown<CreateGameExpansionInfoPopup>(EScreen.CreateGameExpansionInfoPopup);
        Assert.Equal(new[] { "Abbot", "Adds the Abbot expansion to your games." }, new[] { tInfo.m_ExpNameText.text, tInfo.m_ExpDescText.text });
        tInfo.OnCloseClick();
        Assert.Null(Shown<CreateGameExpansionInfoPopup>(EScreen.CreateGameExpansionInfoPopup));
        // Turning River's slider on before Next is what puts River into the game's versions.
        Field<Slider>(tRows.First(r => r.Expansion == EGameVersion.River), "m_ActivationSlider").value = 1f;
        tExpansions.OnNextClick();

        // Back and forth: the expansion screen restores the choice saved on leaving it.
        Shown<GameplayOptionsScreen>(EScreen.GameplayOptionsScreen).OnPreviousClick();
        Shown<ExpansionSelectionScreen>(EScreen.ExpansionSelectionScreen).OnNextClick();
        Assert.True(GameInfo.GameVersions.HasFlag(EGameVersion.River));
        GameplayOptionsScreen tOptions = Shown<GameplayOptionsScreen>(EScreen.GameplayOptionsScreen);
        Field<Slider>(tOptions, "m_DeadTileOptionSlider").value = 1f;
        tOptions.OnNextClick();
        Shown<GameOverviewScreen>(EScreen.GameOverviewScreen).OnNextClick();

        // Slot 0 keeps type None, and slot 1 holds the AI chosen above.
        Assert.Equal(new[] { ECreatePlayerType.None, ECreatePlayerType.AIHard }, GameInfo.PlayersBySlotIndex.OrderBy(p => p.Key).Select(p => p.Value.CreatedPlayerType));
        Assert.Equal((1 << (int)EGameVersion.Base) | (1 << (int)EGameVersion.River), GameInfo.GameVersions.FlagValue);
        Assert.True(GameInfo.IsOptionEnabled(EGameOption.DeadTile));
        // Only the dead tile option was switched on; fields and the tiles-left list stay off.
        Assert.False(GameInfo.IsOptionEnabled(EGameOption.Fields) || GameInfo.IsOptionEnabled(EGameOption.TileRemainingList));
        Assert.True(GameManager.Instance.IsLoadingGame);
        Assert.True(ScreenManager.Instance.ScreenExist(EScreen.LoadingScreen));
        Assert.Equal(EScene.GameScene.ToString(), SceneManager.GetActiveScene().name);
        AssertNoException();

        // The next time: the saved choices come back; a saved expansion that is not bought does not.
        IglooSaveGameManager.Instance.DataGamePrefs.m_ExpansionsSelected.Add((int)EGameVersion.Abbot);
        IglooSaveGameManager.Instance.SaveGamePrefs();
        // The game scene's own end is not the menus' job.
        Host.Reset();
        // The first boot's error output is dropped, so only the second boot's output is checked.
        m_Error.GetStringBuilder().Clear();
        Boot(300);
        Assert.True(IglooSaveGameManager.Instance.DataGamePrefs.m_DeadTileActivated);
        // Pressing Next straight away, with no change to the players, must give the same two seats
        // as last time.
        NewLocalGame().OnNextClick();
        Assert.Equal(new[] { ECreatePlayerType.None, ECreatePlayerType.AIHard }, GameInfo.PlayersBySlotIndex.OrderBy(p => p.Key).Select(p => p.Value.CreatedPlayerType));
        Shown<ExpansionSelectionScreen>(EScreen.ExpansionSelectionScreen).OnNextClick();
        // Abbot was added to the saved expansions but is not bought, so the flags hold Base and
        // River only.
        Assert.Equal((1 << (int)EGameVersion.Base) | (1 << (int)EGameVersion.River), GameInfo.GameVersions.FlagValue);
        // The saved options come back, and the switches (dead tiles, fields, tiles left) follow the
        // game info after Previous and Next.
        Func<string> tSwitches = () => string.Concat(new[] { "m_DeadTileOptionSlider", "m_WithFieldOptionSlider", "m_RemainingTilesOptionSlider" }.Select(n => Field<Slider>(Shown<GameplayOptionsScreen>(EScreen.GameplayOptionsScreen), n).value))
            + "/" + string.Concat(new[] { EGameOption.DeadTile, EGameOption.Fields, EGameOption.TileRemainingList }.Select(o => GameInfo.IsOptionEnabled(o) ? 1 : 0));
        // Each slider value prints as 1 or 0, then each option as 1 or 0: "100/100" means dead
        // tiles on and fields and tiles left off, both on the screen and in the game info.
        Assert.Equal("100/100", tSwitches());
        Field<Slider>(Shown<GameplayOptionsScreen>(EScreen.GameplayOptionsScreen), "m_RemainingTilesOptionSlider").value = 1f;
        Shown<GameplayOptionsScreen>(EScreen.GameplayOptionsScreen).OnPreviousClick();
        Shown<ExpansionSelectionScreen>(EScreen.ExpansionSelectionScreen).OnNextClick();
        // After the tiles-left slider is turned on and the screen is left and entered again, both
        // halves read 101.
        Assert.Equal("101/101", tSwitches());
        AssertNoException();
    }

    [Fact]
    public void OptionsOpenTheirScreensAndLinks()
    {
        Boot(300);
        OptionScreen tOptions = Options();
        // Both links are read from the captured console, and the Twitter link ends in the current
        // language, en here.
        Assert.Equal("v.1.0.0", tOptions.m_VersionText.text);
        // The options screen replaces the main menu rather than opening over it.
        Assert.False(ScreenManager.Instance.ScreenExist(EScreen.MainMenuScreen));
        tOptions.OnFacebookClick();
        tOptions.OnTwitterClick();
        Assert.Contains("Application.OpenURL: https://social.example/facebook" + Environment.NewLine, m_Out.ToString());
        Assert.Contains("Application.OpenURL: https://social.example/twitter/en" + Environment.NewLine, m_Out.ToString());
        // Offline, support shows an error instead of its page.
        ConnectionManager.Instance.Connected = false;
        tOptions.OnSupportClick();
        Assert.Equal("No connection to the server.", ((GenericPopup)ScreenManager.Instance.GetScreen(EScreen.GenericPopup)).m_Message.text);
        Assert.DoesNotContain("support.example", m_Out.ToString());

        tOptions.OnRuleClick();
        RulesScreen tRules = Shown<RulesScreen>(EScreen.RulesScreen);
        Assert.Equal("Rules of the game", tRules.m_TabTitle.text);
        tRules.OnCloseClick();
        Shown<OptionScreen>(EScreen.OptionScreen).OnBackClick();
        Assert.NotNull(Shown<MainMenuScreen>(EScreen.MainMenuScreen));
        Assert.False(ScreenManager.Instance.ScreenExist(EScreen.OptionScreen));
        AssertNoException();
    }

    [Fact]
    public void SettingsChangeTheLanguageAndTheAnimationsAndBothComeBackAfterARestart()
    {
        Boot(300);
        Options().OnSettingClick();
        SettingScreen tSettings = Shown<SettingScreen>(EScreen.SettingScreen);
        Assert.Equal(1f, tSettings.m_FullInGameAnimSlider.value);
        // French: its text file does not ship, so the text is English.
        tSettings.OnLanguageClick(1);
        // Animations go off here; both this change and the language change must be saved in order
        // to come back after the next Boot.
        tSettings.OnFullInGameAnimValueChanged(0f);
        tSettings.OnBackClick();
        Shown<OptionScreen>(EScreen.OptionScreen).OnRuleClick();
        Assert.Equal("Rules of the game", Shown<RulesScreen>(EScreen.RulesScreen).m_TabTitle.text);

        // Boots again, so the settings checked below can only come from what was saved.
        Boot(300);
        OptionScreen tOptions = Options();
        tOptions.OnTwitterClick();
        // The language chosen before the restart now ends the Twitter link with fr.
        Assert.Contains("Application.OpenURL: https://social.example/twitter/fr" + Environment.NewLine, m_Out.ToString());
        tOptions.OnRuleClick();
        RulesScreen tRules = Shown<RulesScreen>(EScreen.RulesScreen);
        Assert.Equal("Rules of the game", tRules.m_TabTitle.text);
        tRules.OnCloseClick();
        Shown<OptionScreen>(EScreen.OptionScreen).OnSettingClick();
        Assert.Equal(0f, Shown<SettingScreen>(EScreen.SettingScreen).m_FullInGameAnimSlider.value);
        // Loading with French chosen must not log a missing-file error, even though the French
        // texts are absent.
        Assert.DoesNotContain("File not found", m_Error.ToString());
        AssertNoException();
    }

    [Fact]
    public void RulesAndTutorialsOpenTheRulesAndLoadTheTutorial()
    {
        Boot(300);
        Options().OnRulesNTutorialsClick();
        // The base game's row, then one per store item.
        RulesNTutorialsElement[] tRows = Rows();
        Assert.Equal(new[] { "Rules of the game", "Abbot", "River", "Inns and Cathedrals", "Traders and Builders", "Princess and Dragon", "Winter", "Gingerbread", "Closed Garden" }, tRows.Select(r => r.m_ExpNameText.text));
        // Only the base game, Inns and Cathedrals, and Traders and Builders show a tutorial
        // button.
        Assert.Equal(new[] { true, false, false, true, true, false, false, false, false }, tRows.Select(r => r.m_TutorialButton.gameObject.activeSelf));

        tRows[0].OnTutorialClick();
        GenericPopup tAsk = Shown<GenericPopup>(EScreen.GenericPopup);
        Assert.Equal("Play the tutorial for this expansion?", tAsk.m_Message.text);
        tAsk.OnNoClick();
        Assert.Equal(EScene.MenuScene.ToString(), SceneManager.GetActiveScene().name);
        Shown<RulesAndTutorialScreen>(EScreen.RulesAndTutorialScreen).OnBackClick();

        Shown<OptionScreen>(EScreen.OptionScreen).OnRulesNTutorialsClick();
        // Row 2 is River; its rules replace the rules-and-tutorials screen instead of opening over
        // it.
        Rows()[2].OnRulesClick();
        RulesScreen tRules = Shown<RulesScreen>(EScreen.RulesScreen);
        Assert.Equal("The River", tRules.m_TabTitle.text);
        Assert.False(ScreenManager.Instance.ScreenExist(EScreen.RulesAndTutorialScreen));
        // The row's rules close to the main menu, and the base row's tutorial is reached from it.
        tRules.OnCloseClick();
        Assert.Null(Shown<RulesScreen>(EScreen.RulesScreen));
        Options().OnRulesNTutorialsClick();
        // Row 0 is the base game, so accepting its tutorial loads TutoScene behind a loading
        // screen, with Base as the tutorial's version.
        Rows()[0].OnTutorialClick();
        Shown<GenericPopup>(EScreen.GenericPopup).OnYesClick();
        Assert.Equal(EGameVersion.Base, GameManager.Instance.CurrentTutorialGameVersion);
        Assert.Equal(EScene.TutoScene.ToString(), SceneManager.GetActiveScene().name);
        Assert.True(ScreenManager.Instance.ScreenExist(EScreen.LoadingScreen));
        AssertNoException();
    }

    /// <summary>The rows the rules-and-tutorials screen built.</summary>
    private static RulesNTutorialsElement[] Rows()
    {
        // Rows are found as components under m_ElementParent, so they come back in their order in
        // the hierarchy.
        return Shown<RulesAndTutorialScreen>(EScreen.RulesAndTutorialScreen).m_ElementParent.GetComponentsInChildren<RulesNTutorialsElement>();
    }

    [Fact]
    public void PopupsAnswerAndClose()
    {
        Boot(300);
        GenericPopup.EPopupResult? tResult = null;
        // The message "Plain words" shows unchanged, an Ok popup hides its Yes button, and
        // pressing Ok passes Ok to the callback.
        GenericPopup tPopup = GenericPopup.Show("Plain words", ELocalizationSection.UI_HUD, GenericPopup.EPopupButtons.Ok, r => tResult = r);
        Assert.Equal("Plain words", tPopup.m_Message.text);
        Assert.False(tPopup.m_YesButton.activeSelf);
        tPopup.OnOkClick();
        Assert.Equal(GenericPopup.EPopupResult.Ok, tResult);
        // Here the message and the title are UI_HUD keys, so the title shows its English text; a
        // Yes/No popup hides Ok and closes on Yes.
        tPopup = GenericPopup.Show("CARC_UI_GENERIC_TUTORIAL_POPUP_DESC", ELocalizationSection.UI_HUD, "CARC_UI_GENERIC_TUTORIAL_POPUP_TITLE", ELocalizationSection.UI_HUD, GenericPopup.EPopupButtons.YesNo, r => tResult = r);
        Assert.Equal("Tutorial", tPopup.m_Title.text);
        Assert.False(tPopup.m_OkButton.activeSelf);
        tPopup.OnYesClick();
        Assert.Equal(GenericPopup.EPopupResult.Yes, tResult);
        Assert.Null(Shown<GenericPopup>(EScreen.GenericPopup));

        bool tCompleted = false;
        // The countdown is opened directly with its config, and its closure callback runs once the
        // timer completes, after the number event for 3.
        CountdownPopup tCountdown = Open<CountdownPopup>(EScreen.CountdownPopup, new CountdownPopup.SCountdownPopupConfig() { mClosureCallback = () => tCompleted = true });
        tCountdown.OnNumberDisplay(new AnimationEvent() { intParameter = 3 });
        tCountdown.OnTimerCompleted();
        Assert.True(tCompleted);

        // Fields switched on the first time open their explanation; the options' info buttons
        // open tooltips.
        GameplayOptionsScreen tOptions = Open<GameplayOptionsScreen>(EScreen.GameplayOptionsScreen, new GameCreationInfo());
        // Switching fields on for the first time marks the explanation as seen in the saved
        // preferences and opens it.
        tOptions.OnWithFieldOptionValueChanged(1f);
        Assert.True(IglooSaveGameManager.Instance.DataGamePrefs.m_HasSeenPlayWithFieldPopupOnce);
        Popup_FieldExplanation tPages = Shown<Popup_FieldExplanation>(EScreen.PlayWithFieldInfoPopup);
        // Gives one letter per page, P if it is shown and - if not, then < for Previous, > for
        // Next and ok for the Ok button when each is active: "P-->" is page 1 of 3 with only Next
        // shown.
        Func<string> tState = () => string.Concat(tPages.m_Pages.Select(p => p.activeSelf ? "P" : "-")) + (tPages.Btn_Previous.gameObject.activeSelf ? "<" : "") + (tPages.Btn_Next.gameObject.activeSelf ? ">" : "") + (tPages.Btn_Ok.gameObject.activeSelf ? "ok" : "");
        Assert.Equal("P-->", tState());
        tPages.OnClickNext();
        Assert.Equal("-P-<>", tState());
        tPages.OnClickNext();
        // A Next pressed on the last page leaves it there, with Previous and Ok but no Next.
        tPages.OnClickNext();
        Assert.Equal("--P<ok", tState());
        tPages.OnClickPrevious();
        Assert.Equal("-P-<>", tState());
        tPages.OnClickOk();
        Assert.Null(Shown<Popup_FieldExplanation>(EScreen.PlayWithFieldInfoPopup));

        tOptions.OnRemaningTileInfoClick();
        TooltipScreen tTooltip = Shown<TooltipScreen>(EScreen.TooltipScreen);
        Assert.Equal("Remaining tiles", tTooltip.m_Title.text);
        Assert.Equal("Show the list of tiles left in the pile.", tTooltip.m_Message.text);
        tTooltip.OnCloseClick();
        Assert.Null(Shown<TooltipScreen>(EScreen.TooltipScreen));
        AssertNoException();
    }

    [Fact]
    public void TilesLeftListsTheRemainingTilesAndStaysShownWhenRebuilt()
    {
        Boot(300);
        // Two players and the tiles-left option are set straight on the game info, and then the
        // game is loaded without the setup screens.
        GameInfo.AddPlayer(ECreatePlayerType.None, "Player 1", 0, 0, 0);
        GameInfo.AddPlayer(ECreatePlayerType.None, "Player 2", 1, 1, 1);
        GameInfo.AddOption(EGameOption.TileRemainingList);
        GameManager.Instance.LoadGame();
        Assert.True(Host.RunUntil(() => GameManager.Instance.Game != null && GameManager.Instance.Game.GameStarted, 600));
        PopupTilesLeft tPopup = GameManager.Instance.Game.HUD.m_PopupTilesLeft;
        tPopup.gameObject.SetActive(true);
        // The list is built twice with frames in between; the second build, over a list already
        // shown, must keep the popup active and give one row per remaining tile.
        tPopup.ActiveList(true);
        Host.Run(60);
        tPopup.ActiveList(true);
        Host.Run(60);

        Assert.True(tPopup.gameObject.activeSelf);
        TileRemaining[] tRows = tPopup.GetComponentsInChildren<TileRemaining>();
        Assert.Equal(TileManager.Instance.GetRemaingTileLeftInGame().Count, tRows.Length);
        Assert.Matches("^[0-9]+/[0-9]+$", tRows[0].m_CountText.text);
        tPopup.ActiveList(false);
        Assert.False(tPopup.gameObject.activeSelf);
        // Hiding the list removes its rows, inactive ones included.
        Assert.Empty(tPopup.GetComponentsInChildren<TileRemaining>(true));
    }
}

