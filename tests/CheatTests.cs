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
        Assert.Equal(5, Game.Board.PlayedTiles.Count);
        Assert.DoesNotContain("[Exception]", m_Error.ToString());
    }
}
