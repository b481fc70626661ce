using System;
using System.Collections.Generic;
using System.IO;
using allalor.carcassonne.input;
using allalor.screenmanager;
using RentaBex.WelviNor.Allalor.Domain.GameState.Events;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// Games with AI seats run by the program's own classes, from the start to the result screen.
[Collection("Resources folder")]
public class AITests : IDisposable
{
    readonly string m_SaveFolder = Path.Combine(Path.GetTempPath(), "AITests-" + Guid.NewGuid());

    public AITests()
    {
        Host.Reset();
        IglooSaveGameManager.SaveFolderSetting = m_SaveFolder;
    }

    public void Dispose()
    {
        Host.Reset();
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

    /// <summary>
    /// Boots as the program does, seats players of the given types in turn order as the setup screens
    /// do, and loads the game with a start event whose deck holds the named tiles.
    /// </summary>
    static void StartGame(ECreatePlayerType[] aSeats, params string[] aDeck)
    {
        Program.RegisterScenes();
        SceneManager.LoadScene(Program.BOOT_SCENE);
        Assert.True(Host.RunUntil(() => ScreenManager.IsInstantiated && ScreenManager.Instance.ScreenExist(EScreen.MainMenuScreen), 900));

        CarcGameInfo tInfo = GameManager.Instance.GameInfo;
        tInfo.RemoveAllPlayer();
        List<int> tIds = new List<int>();
        List<string> tNames = new List<string>();
        for (int i = 0; i < aSeats.Length; i++)
        {
            tInfo.AddPlayer(aSeats[i], "Player " + i, i, i, i);
            tIds.Add(i);
            tNames.Add("Player " + i);
        }
        List<TileData> tTiles = TileManager.Instance.CreateGameTiles(tInfo.GameVersions);
        List<int> tDeck = new List<int>();
        foreach (string tName in aDeck)
        {
            tDeck.Add(tTiles.Find(t => t.m_Name == tName && !t.IsStartingTile && !tDeck.Contains(t.m_Key)).m_Key);
        }
        tInfo.CarcGameState.Events.Add(new StartGameEvent(0, tInfo.GameVersions.FlagValue, 0, tDeck, tIds, tIds, tIds.ConvertAll(i => 0), tNames, tIds));

        GameManager.Instance.LoadGame();
        Assert.True(Host.RunUntil(() => Game != null && Game.GameStarted && !GameManager.Instance.IsLoadingGame, 300));
    }

    static void AssertResultScreen()
    {
        Assert.True(Host.RunUntil(() => ScreenManager.Instance.GetScreen(EScreen.ResultScreen) != null, 600));
    }

    static void Touch(GameObject aObject)
    {
        TouchInfo tTouch = new TouchInfo();
        tTouch.ClickDetectorObjects.Add(aObject.GetComponent<ClickDetector>());
        InputManager.Instance.OnTouchUp(tTouch);
        Host.Run(10);
    }

    /// <summary>
    /// The start tile D has its castle up. The human puts the monastery B below it while the AI's
    /// follower stands in that castle; the AI then draws E, which closes the castle only when put
    /// above D with its castle down: the graph rates that over every placement that gains nothing.
    /// </summary>
    [Fact]
    public void TheAIClosesItsOwnCastleOverANoGainPlacement()
    {
        StartGame(new[] { ECreatePlayerType.None, ECreatePlayerType.AIEasy }, "B", "E");
        Board tBoard = Game.Board;
        CarcPlayer tAI = GameManager.Instance.GameInfo.GetCarcPlayer(1);
        int S = tBoard.TotalGameTiles;
        TileData tStart = tBoard.GetTileAt(new BoardPosition(S, S));
        Tile.PlaceMeeple(tStart.m_MeepleSlot.Find(s => s.MeepleSlotType == EMeepleSlotType.Castle), new MeepleData(tAI, EMeepleType.Follower, null), tBoard);

        BoardPosition tBelow = new BoardPosition(S, S - 1);
        Assert.True(Host.RunUntil(() => tBoard.GetSelectionObj(tBelow) != null, 60));
        Touch(tBoard.GetSelectionObj(tBelow));
        Game.HUD.OnPressCheckBtn();
        Host.Run(20);
        Game.HUD.OnPressCheckBtn();
        AssertResultScreen();

        AIAgent tAgent = (AIAgent)tAI.Agent;
        Assert.Equal(new BoardPosition(S, S + 1), tAgent.AIAction.Position);
        Assert.Equal(4, tAgent.AIAction.m_AiInfo.PointGain);
        Assert.True(tAgent.AIAction.GetScore() > 0);
        Assert.Equal(2 * 2, Game.ScoreSystem.GetPlayerScoreType(tAI, EScoreType.Castle));
    }

    [Fact]
    public void AGameOfFourAIsOfEveryLevelPlaysToTheResultScreen()
    {
        StartGame(new[] { ECreatePlayerType.AIEasy, ECreatePlayerType.AIMedium, ECreatePlayerType.AIHard, ECreatePlayerType.AIExpert }, "E", "U", "V", "J", "B", "K", "E", "D", "L", "R", "W", "A");
        AssertResultScreen();
        Assert.Equal(13, Game.Board.PlayedTiles.Count);
        Assert.True(Game.ScoreSystem.GetHighestScore() > 0);
    }

    /// <summary>
    /// An AI whose level changes during the game rates its next turn with the new level's graph.
    /// </summary>
    [Fact]
    public void AnAIUsesTheGraphOfItsNewLevelAfterALevelChange()
    {
        StartGame(new[] { ECreatePlayerType.AIEasy, ECreatePlayerType.AIMedium }, "E", "U", "V");
        Assert.True(Host.RunUntil(() => Game.Board.PlayedTiles.Count == 2, 600));
        ((AIAgent)GameManager.Instance.GameInfo.GetCarcPlayer(0).Agent).SwitchAILevel(EAILevel.Expert);
        AssertResultScreen();
        Assert.Equal("Expert", Game.AICanvas.name);
    }
}
