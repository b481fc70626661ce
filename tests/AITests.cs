using System.Collections.Generic;
using System.IO;
using allalor.carcassonne.input;
using allalor.screenmanager;
using UnityEngine;
using Xunit;

// Games with AI seats run by the program's own classes, from the start to the result screen.
public class AITests : ProgramTest
{
    /// <summary>
    /// Boots as the program does, seats players of the given types in turn order as the setup screens
    /// do, and loads the game with a start event whose deck holds the named tiles.
    /// </summary>
    static void StartGame(ECreatePlayerType[] aSeats, params string[] aDeck)
    {
        Boot();
        string[] tNames = new string[aSeats.Length];
        int[] tIds = new int[aSeats.Length];
        for (int i = 0; i < aSeats.Length; i++)
        {
            tNames[i] = "Player " + i;
            tIds[i] = i;
        }
        StartGame(aSeats, tNames, tIds, aDeck);
    }

    static void AssertResultScreen()
    {
        Assert.True(Host.RunUntil(() => ScreenManager.Instance.GetScreen(EScreen.ResultScreen) != null, 600));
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
