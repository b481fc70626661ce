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
[Collection("Resources folder")]
public class MenuTests : IDisposable
{
    private readonly string m_Folder = Path.Combine(Path.GetTempPath(), "menu-tests-" + Guid.NewGuid().ToString("N"));
    private readonly TextWriter m_OldError = Console.Error;
    private readonly TextWriter m_OldOut = Console.Out;
    private readonly StringWriter m_Error = new StringWriter();
    private readonly StringWriter m_Out = new StringWriter();

    public MenuTests()
    {
        IglooSaveGameManager.SaveFolderSetting = m_Folder;
        Console.SetError(m_Error);
        Console.SetOut(m_Out);
    }

    public void Dispose()
    {
        Host.Reset();
        Console.SetError(m_OldError);
        Console.SetOut(m_OldOut);
        IglooSaveGameManager.SaveFolderSetting = null;
        if (Directory.Exists(m_Folder))
        {
            Directory.Delete(m_Folder, true);
        }
    }

    private static void Boot()
    {
        Host.Reset();
        Program.RegisterScenes();
        SceneManager.LoadScene(Program.BOOT_SCENE);
        Assert.True(Host.RunUntil(() => ScreenManager.IsInstantiated && ScreenManager.Instance.ScreenExist(EScreen.MainMenuScreen), 300));
    }

    private static T Open<T>(EScreen aScreen, object aInfos = null) where T : BaseScreen
    {
        BaseScreen tScreen = ScreenManager.Instance.AttachScreen(aScreen, EScreen.MainMenuScreen, aInfos);
        Host.Run(2);
        return (T)tScreen;
    }

    private static T Shown<T>(EScreen aScreen) where T : BaseScreen
    {
        Host.Run(2);
        return (T)ScreenManager.Instance.GetScreen(aScreen);
    }

    // A serialized reference of a screen, as its prefab links it.
    private static T Field<T>(object aOwner, string aName)
    {
        return (T)aOwner.GetType().GetField(aName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(aOwner);
    }

    private void AssertNoException()
    {
        Assert.False(m_Error.ToString().Contains("[Exception]"), m_Error.ToString());
    }

    private static CarcGameInfo GameInfo
    {
        get { return GameManager.Instance.GameInfo; }
    }

    [Fact]
    public void SetupFlowLoadsTheChosenGameAndItsChoicesComeBack()
    {
        Boot();
        // Every expansion is sold: the test records the purchase of one, as a completed store
        // purchase would.
        GameManager.Instance.BuyNewContentSucess(EGameVersion.River, false);

        PlayerSelectionScreen tPlayers = Open<PlayerSelectionScreen>(EScreen.PlayerSelectionScreen, new GameCreationInfo());
        PlayerSelection tSelection = Field<PlayerSelection>(tPlayers, "m_PlayerSelection");
        Button tNext = Field<Button>(tPlayers, "m_NextButton");
        tSelection.OnRemoveAIClick(0);
        Assert.False(tNext.interactable);
        tSelection.OnAddAIClick();
        tSelection.OnAILevelClick(0);
        Assert.True(tNext.interactable);
        tPlayers.OnNextClick();

        ExpansionSelectionScreen tExpansions = Shown<ExpansionSelectionScreen>(EScreen.ExpansionSelectionScreen);
        CreateGameExpansion[] tRows = tExpansions.GetComponentsInChildren<CreateGameExpansion>().Where(r => r.Expansion != EGameVersion.Base).ToArray();
        Assert.Equal(8, tRows.Length);
        foreach (CreateGameExpansion tRow in tRows)
        {
            Assert.Equal(tRow.Expansion == EGameVersion.River, Field<Slider>(tRow, "m_ActivationSlider").interactable);
            Assert.Equal(tRow.Expansion != EGameVersion.River, Field<Animator>(tRow, "m_ActivationAnimator").GetBool("Locked"));
        }
        Field<Slider>(tRows.First(r => r.Expansion == EGameVersion.River), "m_ActivationSlider").value = 1f;
        tExpansions.OnNextClick();

        GameplayOptionsScreen tOptions = Shown<GameplayOptionsScreen>(EScreen.GameplayOptionsScreen);
        tOptions.OnDeadTileOptionValueChanged(1f);
        tOptions.OnNextClick();
        Shown<GameOverviewScreen>(EScreen.GameOverviewScreen).OnNextClick();

        Assert.Equal(new[] { ECreatePlayerType.None, ECreatePlayerType.AIHard }, GameInfo.PlayersBySlotIndex.OrderBy(p => p.Key).Select(p => p.Value.CreatedPlayerType));
        Assert.Equal((1 << (int)EGameVersion.Base) | (1 << (int)EGameVersion.River), GameInfo.GameVersions.FlagValue);
        Assert.True(GameInfo.IsOptionEnabled(EGameOption.DeadTile));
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
        m_Error.GetStringBuilder().Clear();
        Boot();
        Assert.True(IglooSaveGameManager.Instance.DataGamePrefs.m_DeadTileActivated);
        Open<PlayerSelectionScreen>(EScreen.PlayerSelectionScreen, new GameCreationInfo()).OnNextClick();
        Assert.Equal(new[] { ECreatePlayerType.None, ECreatePlayerType.AIHard }, GameInfo.PlayersBySlotIndex.OrderBy(p => p.Key).Select(p => p.Value.CreatedPlayerType));
        Shown<ExpansionSelectionScreen>(EScreen.ExpansionSelectionScreen);
        Assert.Equal((1 << (int)EGameVersion.Base) | (1 << (int)EGameVersion.River), GameInfo.GameVersions.FlagValue);
        AssertNoException();
    }
}
