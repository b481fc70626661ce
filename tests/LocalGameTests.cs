using System;
using System.Collections.Generic;
using allalor.carcassonne.input;
using allalor.screenmanager;
using UnityEngine;
using Xunit;

// A local hot-seat game run by the program's own classes, from the start to the result screen.
public class LocalGameTests : ProgramTest
{
    /// <summary>
    /// Boots as the program does, seats two humans with fields and dead tiles as the setup screens do, and loads
    /// the game with a start event whose deck holds the named tiles (keys from the game's tile data).
    /// </summary>
    static void StartGame(params string[] aDeck)
    {
        Boot();
        Assert.Equal(72, StartGame(new[] { ECreatePlayerType.None, ECreatePlayerType.None }, new[] { "Player 1", "Player 2" }, new[] { 0, 1 }, aDeck, EGameOption.Fields, EGameOption.DeadTile).Count);
        Assert.Equal(aDeck.Length + 1, Game.Board.TotalGameTiles);
    }

    static TileData UnusedTile(string aName)
    {
        return TileManager.Instance.GameTiles.Find(t => t.m_Name == aName && !t.IsStartingTile && !Game.Board.PlayedTiles.Contains(t.m_Key) && t != Game.Board.CurrentTileData);
    }

    /// <summary>
    /// The deck is played out; in a unit test run that shows the fields from a bird's view, the first
    /// confirmed tile turns both on, once.
    /// </summary>
    [Fact]
    public void TwoHumansPlayTheDeckToTheResultScreen()
    {
        StartGame("E", "U", "V", "J", "B", "K", "E", "D");
        UnitTestManager.Instance.UnitTestStarted = UnitTestManager.Instance.DisplayField = UnitTestManager.Instance.UseBirdView = true;
        int tTurns = 0;
        while (!Game.GameFlow.IsGameOver())
        {
            TileData tTile = Game.Board.CurrentTileData;
            List<TileConnection> tConnections = Game.Board.GetNextTileAvailableConnections();
            Assert.True(Host.RunUntil(() => Game.Board.GetSelectionObj(tConnections[0].m_Pos) != null, 60));

            Touch(Game.Board.GetSelectionObj(tConnections[0].m_Pos));
            if (Game.Board.GetRotationObj() != null && Game.Board.GetRotationObj().activeSelf)
            {
                Touch(Game.Board.GetRotationObj());
            }
            Game.HUD.OnPressCheckBtn();
            Host.Run(20);
            Assert.True(Game.RegionViewerActive && GameManager.Instance.CamTarget.IsBirdView);

            Game.HUD.OnPressMeepleBtn((int)EMeepleType.Follower);
            MeepleSlot tSlot = tTile.m_MeepleSlot.Find(s => s.MeepleSlotType != EMeepleSlotType.Field && Board.GetSlotObj(s).activeSelf);
            GameObject tMark = tSlot != null ? Board.GetSlotObj(tSlot) : null;
            if (tMark != null)
            {
                Touch(tMark);
                Assert.NotNull(tMark.transform.parent.GetComponent<MeepleSlot>().MeepleData);
            }
            Game.HUD.OnPressCheckBtn();
            Assert.True(Host.RunUntil(() => Game.Board.CurrentTileData != tTile || Game.GameFlow.IsGameOver(), 120));
            Assert.Contains(tTile.m_Key, Game.Board.PlayedTiles);
            tTurns++;
        }
        Assert.Equal(8, tTurns);

        ResultScreen tResult = ScreenManager.Instance.GetScreen(EScreen.ResultScreen) as ResultScreen;
        Assert.NotNull(tResult);
        Func<bool> tShowsTotals = () =>
        {
            ResultScreenPlayer[] tRows = tResult.ResultScreenPlayerContainer.GetComponentsInChildren<ResultScreenPlayer>();
            return tRows.Length == 2 && Array.TrueForAll(tRows, r => r.m_PointsText.text == Game.ScoreSystem.GetPlayerTotalScore(r.Player).ToString());
        };
        Assert.True(Host.RunUntil(tShowsTotals, 3000));
        Assert.True(Game.ScoreSystem.GetHighestScore() > 0);
    }

    /// <summary>
    /// The start tile D (castle up, road across) at (S, S): a castle with a pennant closed by F and E
    /// above it, the road closed by W and a monastery A at its ends, then one last tile to end the game.
    /// </summary>
    [Fact]
    public void ClosedCastleAndRoadScoreInPlayMonasteryAndFieldAtTheEnd()
    {
        StartGame("U");
        Board tBoard = Game.Board;
        CarcPlayer tFirst = GameManager.Instance.GameInfo.GetCarcPlayer(0);
        CarcPlayer tSecond = GameManager.Instance.GameInfo.GetCarcPlayer(1);
        int S = tBoard.TotalGameTiles;
        TileData tStart = tBoard.GetTileAt(new BoardPosition(S, S));

        Place("A", S + 1, S, ETileEdge.Left, tFirst, EMeepleSlotType.Abbey);
        Tile.PlaceMeeple(tStart.m_MeepleSlot.Find(s => s.MeepleSlotType == EMeepleSlotType.Road), new MeepleData(tSecond, EMeepleType.Follower, null), tBoard);
        Tile.PlaceMeeple(tStart.m_MeepleSlot.Find(s => s.MeepleSlotType == EMeepleSlotType.Field && s.m_AssociatedRegion.y < 3), new MeepleData(tSecond, EMeepleType.Follower, null), tBoard);
        Place("F", S, S + 1, ETileEdge.Left, tFirst, EMeepleSlotType.Castle);
        Place("W", S - 1, S, ETileEdge.Top, null, EMeepleSlotType.None);
        Assert.Equal(3, Game.ScoreSystem.GetPlayerScoreType(tSecond, EScoreType.Road));
        Place("E", S, S + 2, ETileEdge.Bottom, null, EMeepleSlotType.None);
        Assert.Equal(2 * (3 + 1), Game.ScoreSystem.GetPlayerScoreType(tFirst, EScoreType.Castle));
        Assert.Null(tBoard.GetTileAt(new BoardPosition(S, S + 1)).m_MeepleSlot.Find(s => s.MeepleSlotType == EMeepleSlotType.Castle).MeepleData);

        tBoard.SetCurrentTilePos(new BoardPosition(S - 2, S), ETileEdge.Left, Game.GameFlow.StepDone);
        Game.HUD.OnPressCheckBtn();
        Host.Run(10);
        Game.HUD.OnPressCheckBtn();
        Assert.True(Host.RunUntil(() => Game.GameFlow.IsGameOver(), 120));

        Assert.Equal(1 + 2, Game.ScoreSystem.GetPlayerScoreType(tFirst, EScoreType.Abbey));
        Assert.Equal(3, Game.ScoreSystem.GetPlayerScoreType(tSecond, EScoreType.Field));
        Assert.Equal(8 + 3, Game.ScoreSystem.GetPlayerTotalScore(tFirst));
        Assert.Equal(3 + 3, Game.ScoreSystem.GetPlayerTotalScore(tSecond));
        Assert.Equal(8, Game.ScoreSystem.GetPlayerTotalScoreBeforeEndOfGame(tFirst));
    }

    /// <summary>
    /// Puts an unused tile of that name on the board through the rules API, with a follower of
    /// aOwner on its slot of aSlotType, and commits it (closed features score).
    /// </summary>
    static void Place(string aName, int aX, int aY, ETileEdge aRotation, CarcPlayer aOwner, EMeepleSlotType aSlotType)
    {
        Board tBoard = Game.Board;
        TileData tTile = UnusedTile(aName);
        tTile.Rotation = aRotation;
        tBoard.HypotheticalSetCurrentTilePos(tTile, new BoardPosition(aX, aY));
        for (int tSide = 0; tSide < 4; tSide++)
        {
            TileData tNeighbour = tBoard.GetTileAt(Board.GetNeighbourPosition(tTile.Position, (ETileEdge)tSide));
            Assert.True(tNeighbour == null || tTile.CanConnect(tNeighbour));
        }
        Tile.PlaceTile(tTile, tBoard);
        if (aOwner != null)
        {
            Tile.PlaceMeeple(tTile.m_MeepleSlot.Find(s => s.MeepleSlotType == aSlotType), new MeepleData(aOwner, EMeepleType.Follower, null), tBoard);
        }
        Tile.ConfirmTilePlacement(tTile, tBoard, null, null, Tile.OnRegionClose);
    }

    [Fact]
    public void APlacementThatDoesNotMatchItsNeighboursIsNotOffered()
    {
        StartGame("C");
        Board tBoard = Game.Board;
        int S = tBoard.TotalGameTiles;
        List<BoardPosition> tBelow = new List<BoardPosition>() { new BoardPosition(S, S - 1) };
        List<BoardPosition> tAbove = new List<BoardPosition>() { new BoardPosition(S, S + 1) };
        List<BoardPosition> tAway = new List<BoardPosition>() { new BoardPosition(S + 3, S) };
        Assert.False(tBoard.HasPossibleConnection(tBoard.CurrentTileData, tBelow));
        Assert.False(tBoard.HasPossibleConnection(tBoard.CurrentTileData, tAway));
        Assert.True(tBoard.HasPossibleConnection(tBoard.CurrentTileData, tAbove));
        List<TileConnection> tConnections = tBoard.GetNextTileAvailableConnections();
        Assert.Single(tConnections);
        Assert.Equal(tAbove[0], tConnections[0].m_Pos);
        Assert.Null(tBoard.GetSelectionObj(tBelow[0]));
        Assert.NotNull(tBoard.GetSelectionObj(tAbove[0]));
    }
}
