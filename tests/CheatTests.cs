using System;
using System.IO;
using System.Linq;
using allalor.carcassonne.input;
using allalor.screenmanager;
using Allalor.Igloo.CheatManager;
using CarcassonneUI.Cheats;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The developers' cheat and debug panels, each run from the start to its effect.
[Collection("Resources folder")]
public class CheatTests : IDisposable
{
    readonly string m_SaveFolder = Path.Combine(Path.GetTempPath(), "CheatTests-" + Guid.NewGuid());
    readonly TextWriter m_OldError = Console.Error;
    readonly StringWriter m_Error = new StringWriter();

    public CheatTests()
    {
        Host.Reset();
        IglooSaveGameManager.SaveFolderSetting = m_SaveFolder;
        Console.SetError(m_Error);
    }

    public void Dispose()
    {
        Host.Reset();
        Console.SetError(m_OldError);
        IglooSaveGameManager.SaveFolderSetting = null;
        if (Directory.Exists(m_SaveFolder))
        {
            Directory.Delete(m_SaveFolder, true);
        }
    }

    static GameInstance Game
    {
        get { return GameManager.Instance.Game; }
    }

    static void Boot()
    {
        Host.Reset();
        Program.RegisterScenes();
        SceneManager.LoadScene(Program.BOOT_SCENE);
        Assert.True(Host.RunUntil(() => ScreenManager.IsInstantiated && ScreenManager.Instance.ScreenExist(EScreen.MainMenuScreen), 900));
    }

    static void Run(string aCategory, string aName, params object[] aValues)
    {
        CheatManager.Instance.ShowCheats();
        CheatManager.Instance.RunCheat(aCategory, aName, aValues);
    }

    [Fact]
    public void CheatsAreListedByCategoryAndNameAndTheAIFunctionalTestPlaysToTheResultScreen()
    {
        Boot();
        string[] tCheats = CheatManager.Instance.Cheats.Select(c => c.Category + "/" + c.Name).ToArray();
        Assert.Equal(new[] { "AI/Start AI Functional Test", "AI/Wait AI Mode", "Achievements/Reset All Achievements", "Achievements/Set Specific Achievement" }, tCheats.Take(4));
        Assert.Contains("Unit Test/Load round", tCheats);

        GameManager.Instance.Cheat_NbMaxTileInGame = 4;
        Run("AI", "Start AI Functional Test", "E", "m", "C");
        Assert.False(CheatManager.Instance.CheatsVisible);
        Assert.True(Host.RunUntil(() => ScreenManager.Instance.GetScreen(EScreen.ResultScreen) != null, 900));
        Assert.True(GameManager.Instance.GameInfo.IsAIFunctionalTest);
        Assert.Equal(new[] { "AI 1 (Easy)", "AI 2 (Medium)", "AI 3 (Champion)" }, GameManager.Instance.GameInfo.PlayersBySlotIndex.Values.Select(p => p.Name));
        Assert.InRange(Game.Board.PlayedTiles.Count, 2, 5);
        Assert.DoesNotContain("[Exception]", m_Error.ToString());
    }

    /// <summary>
    /// In wait-AI mode each AI turn waits until the tester releases it (the space key).
    /// </summary>
    [Fact]
    public void WaitAIModePausesEachAITurnUntilReleased()
    {
        Boot();
        GameManager.Instance.Cheat_NbMaxTileInGame = 2;
        Run("AI", "Start AI Functional Test", "H", "E");
        Run("AI", "Wait AI Mode");
        Assert.True(Host.RunUntil(() => Game != null && Game.GameStarted, 300));
        for (int tPlayed = 1; tPlayed <= 2; tPlayed++)
        {
            Host.Run(60);
            Assert.Equal(tPlayed, Game.Board.PlayedTiles.Count);
            Host.PressKey(KeyCode.Space);
            Assert.True(Host.RunUntil(() => Game.Board.PlayedTiles.Count == tPlayed + 1, 120));
        }
        Assert.True(Host.RunUntil(() => ScreenManager.Instance.GetScreen(EScreen.ResultScreen) != null, 300));
        Assert.DoesNotContain("[Exception]", m_Error.ToString());
    }

    [Fact]
    public void ResetAllAchievementsClearsTheStoredAchievementsOnlyWhenConfirmed()
    {
        Boot();
        IglooSaveGameManager.Instance.DataAchievements.m_WelcomeWagon = 3;
        IglooSaveGameManager.Instance.SaveAchievement();
        Run("Achievements", "Reset All Achievements");
        Assert.Equal(3, IglooSaveGameManager.Instance.DataAchievements.m_WelcomeWagon);
        Run("Achievements", "Reset All Achievements", true);
        Host.Run(5);
        Assert.True(DowServer.Instance.GetCloudData(AsmodeeManager.Instance.DowManager.GetMyPlayer().w_w_w_id).ContainsKey("Achievements"));

        Boot();
        Assert.Equal(0, IglooSaveGameManager.Instance.DataAchievements.m_WelcomeWagon);
        Assert.DoesNotContain("[Exception]", m_Error.ToString());
    }
}
