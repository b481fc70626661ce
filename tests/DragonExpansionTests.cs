using System;
using System.Collections.Generic;
using allalor.carcassonne.input;
using allalor.screenmanager;
using Billing;
using NodeEditorFramework;
using NodeEditorFramework.IO;
using NodeEditorFramework.Standard;
using UnityEngine;
using Xunit;

// The princess and dragon and the gingerbread man in games run by the program's own classes.
public class DragonExpansionTests : ProgramTest
{
    static Board Board
    {
        get { return Game.Board; }
    }

    /// <summary>
    /// Boots, buys and enables aVersion, seats two players of the given kind and loads the game with
    /// the named tiles as its deck.
    /// </summary>
    static void StartGame(EGameVersion aVersion, ECreatePlayerType aSeats, params string[] aDeck)
    {
        Boot();
        BillingService.RecordPurchase(aVersion.ToString());
        GameManager.Instance.GameInfo.AddExpansion(aVersion);
        StartGame(new[] { aSeats, aSeats }, new[] { "Player 0", "Player 1" }, new[] { 0, 1 }, aDeck);
    }

    static CarcPlayer Player(int aId)
    {
        return GameManager.Instance.GameInfo.GetCarcPlayer(aId);
    }

    static TileData At(int aX, int aY)
    {
        return Board.GetTileAt(new BoardPosition(aX, aY));
    }

    static MeepleSlot Slot(TileData aTile, EMeepleSlotType aType)
    {
        return aTile.m_MeepleSlot.Find(s => s.MeepleSlotType == aType);
    }

    /// <summary>
    /// Turns aTile to the first rotation that matches its neighbours at (aX, aY).
    /// </summary>
    static ETileEdge Fit(TileData aTile, int aX, int aY)
    {
        BoardPosition tPosition = aTile.Position;
        aTile.Position = new BoardPosition(aX, aY);
        for (int r = 0; r < 4; r++)
        {
            aTile.Rotation = (ETileEdge)r;
            bool tFits = true;
            for (int tSide = 0; tSide < 4; tSide++)
            {
                TileData tNeighbour = Board.GetTileAt(Board.GetNeighbourPosition(aTile.Position, (ETileEdge)tSide));
                tFits &= tNeighbour == null || aTile.CanConnect(tNeighbour);
            }
            if (tFits)
            {
                aTile.Position = tPosition;
                return aTile.Rotation;
            }
        }
        throw new InvalidOperationException(aTile.m_Name + " fits nowhere at " + aX + "," + aY);
    }

    /// <summary>
    /// Puts an unused tile on the board through the rules API (a follower of aOwner on its slot of
    /// aSlotType) and commits it.
    /// </summary>
    static TileData Place(string aName, int aX, int aY, CarcPlayer aOwner = null, EMeepleSlotType aSlotType = EMeepleSlotType.None)
    {
        TileData tTile = TileManager.Instance.GameTiles.Find(t => t.m_Name == aName && !t.IsStartingTile && !Board.PlayedTiles.Contains(t.m_Key) && t != Board.CurrentTileData && Board.GetTileAt(t.Position ?? new BoardPosition(-1, -1)) != t);
        tTile.Rotation = Fit(tTile, aX, aY);
        Board.HypotheticalSetCurrentTilePos(tTile, new BoardPosition(aX, aY));
        Tile.PlaceTile(tTile, Board);
        if (aOwner != null)
        {
            PutFollower(Slot(tTile, aSlotType), aOwner);
        }
        Tile.ConfirmTilePlacement(tTile, Board, null, null, Tile.OnRegionClose);
        return tTile;
    }

    /// <summary>
    /// A follower of aOwner, with its object, on a slot of the board.
    /// </summary>
    static void PutFollower(MeepleSlot aSlot, CarcPlayer aOwner)
    {
        GameObject tObj = GameManager.Instance.PoolCreatorGame.GetObject(EPooledObject.EMeepleFollower);
        MeepleData tMeeple = new MeepleData(aOwner, EMeepleType.Follower, tObj.GetComponent<Meeple>());
        tMeeple.MeepleObject.Initialize(aOwner, true);
        aOwner.TakeMeeple(tMeeple);
        tObj.transform.SetParent(aSlot.transform);
        Tile.PlaceMeeple(aSlot, tMeeple, Board);
    }

    /// <summary>
    /// The drawn tile goes to (aX, aY) as a human puts it, then the meeple step waits.
    /// </summary>
    static void PutTile(int aX, int aY)
    {
        TileData tTile = Board.CurrentTileData;
        Assert.True(Host.RunUntil(() => Board.GetNextTileAvailableConnections().Count > 0 && Board.GetSelectionObj(Board.GetNextTileAvailableConnections()[0].m_Pos) != null, 60));
        Board.SetCurrentTilePos(new BoardPosition(aX, aY), Fit(tTile, aX, aY), Game.GameFlow.TileClicked);
        Game.HUD.OnPressCheckBtn();
        Host.Run(10);
    }

    static void EndTurn(TileData aTile)
    {
        Game.HUD.OnPressCheckBtn();
        Assert.True(Host.RunUntil(() => Board.CurrentTileData != aTile || Game.GameFlow.IsGameOver(), 900));
    }

    /// <summary>
    /// Two humans: the volcano places the dragon; the princess sends a knight home; the portal puts
    /// a follower on another tile; the fairy moves beside a follower, gives its owner a point each
    /// turn and blocks the dragon; a dragon tile starts six moves, each by the next player, that eat
    /// the followers entered; the fairy's road closes with its bonus.
    /// </summary>
    [Fact]
    public void PrincessAndDragonRulesPlayOut()
    {
        StartGame(EGameVersion.PrincessAndDragon, ECreatePlayerType.None, "VA", "QB", "PA", "U", "U", "DA", "U");
        int S = Board.TotalGameTiles;
        CarcPlayer tP0 = Player(0);
        CarcPlayer tP1 = Player(1);
        TileData tStart = At(S, S);
        Place("B", S - 1, S - 1);
        Place("B", S + 1, S - 1);
        Place("B", S + 2, S - 1);
        Place("B", S - 1, S - 2, tP1, EMeepleSlotType.Abbey);
        Place("A", S, S - 2);
        Place("A", S + 1, S - 2);
        Place("VA", S + 2, S - 2);
        PutFollower(Slot(tStart, EMeepleSlotType.Castle), tP0);
        PutFollower(Slot(tStart, EMeepleSlotType.Road), tP1);

        // Volcano.
        TileData tVolcano = Board.CurrentTileData;
        PutTile(S, S - 1);
        EndTurn(tVolcano);
        Assert.Same(Slot(tVolcano, EMeepleSlotType.Dragon), Board.m_Dragon.MeepleSlot);
        Assert.Same(Board.m_Dragon, Slot(tVolcano, EMeepleSlotType.Dragon).MeepleData);

        // Princess: player 1 sends player 0's knight home.
        TileData tPrincess = Board.CurrentTileData;
        Assert.Same(tP1, GameManager.Instance.GameInfo.CurrentPlayer);
        PutTile(S, S + 1);
        MeepleSlot tKnightSlot = Slot(tStart, EMeepleSlotType.Castle);
        Assert.Equal(new List<MeepleData>() { tKnightSlot.MeepleData }, Board.GetPrincessTakeBackMeeples(tPrincess));
        int tFollowers = tP0.FollowerCountLeft;
        Touch(Array.Find(tKnightSlot.GetComponentsInChildren<ClickDetector>(), c => c.SelectionOrder == EInputSelectionOrder.TakeBackMeeple).gameObject);
        Assert.True(Host.RunUntil(() => Board.CurrentTileData != tPrincess, 300));
        Assert.Null(tKnightSlot.MeepleData);
        Assert.Equal(tFollowers + 1, tP0.FollowerCountLeft);

        // Portal: player 0 puts a follower on the monastery at (S+1, S-2).
        TileData tPortal = Board.CurrentTileData;
        PutTile(S + 3, S - 1);
        Game.HUD.OnPressMeepleBtn((int)EMeepleType.Follower);
        MeepleSlot tFar = Slot(At(S + 1, S - 2), EMeepleSlotType.Abbey);
        Assert.True(Board.GetSlotObj(tFar).activeSelf);
        Touch(Board.GetSlotObj(tFar));
        EndTurn(tPortal);
        Assert.Same(tP0, tFar.MeepleData.Owner);

        // Fairy: player 1 moves it beside the follower on the start road.
        TileData tTile = Board.CurrentTileData;
        PutTile(S, S - 3);
        Game.HUD.OnPressMeepleBtn((int)EMeepleType.Fairy);
        MeepleSlot tRoad = Slot(tStart, EMeepleSlotType.Road);
        Touch(Board.GetSlotObj(tRoad));
        EndTurn(tTile);
        Assert.Same(tRoad, Board.m_Fairy.MeepleSlot);
        Assert.Same(tP1, Board.m_Fairy.Owner);

        tTile = Board.CurrentTileData;
        PutTile(S, S - 4);
        Assert.Equal(0, Game.ScoreSystem.GetPlayerScoreType(tP1, EScoreType.Fairy));
        EndTurn(tTile);
        Assert.Equal(1, Game.ScoreSystem.GetPlayerScoreType(tP1, EScoreType.Fairy));

        // Dragon tile by player 1: the dragon moves six times, player 1 first, and eats.
        TileData tDragonTile = Board.CurrentTileData;
        PutTile(S - 2, S - 1);
        Game.HUD.OnPressCheckBtn();
        int[][] tPath = { new[] { S - 1, S - 1 }, new[] { S - 1, S - 2 }, new[] { S, S - 2 }, new[] { S + 1, S - 2 }, new[] { S + 2, S - 2 }, new[] { S + 2, S - 1 } };
        for (int i = 0; i < tPath.Length; i++)
        {
            MeepleSlot tDragonSlot = Slot(At(tPath[i][0], tPath[i][1]), EMeepleSlotType.Dragon);
            Assert.True(Host.RunUntil(() => Board.GetSlotObj(tDragonSlot).activeSelf, 600));
            Assert.Same(Player((1 + i) % 2), GameManager.Instance.GameInfo.CurrentPlayer);
            Assert.DoesNotContain(tStart.Position, Board.GetAvailableDragonMoves());
            Touch(Board.GetSlotObj(tDragonSlot));
            Game.HUD.OnPressCheckBtn();
            Assert.True(Host.RunUntil(() => Board.m_Dragon.MeepleSlot == tDragonSlot, 300));
        }
        Assert.True(Host.RunUntil(() => Board.CurrentTileData != tDragonTile, 900));
        Assert.False(Game.DragonPhaseSystem.IsPhaseActive);
        Assert.Same(tP0, GameManager.Instance.GameInfo.CurrentPlayer);
        Assert.Null(Slot(At(S - 1, S - 2), EMeepleSlotType.Abbey).MeepleData);
        Assert.Null(tFar.MeepleData);
        Assert.Equal(7, tP0.FollowerCountLeft);

        // The fairy's road closes: 3 points and the fairy's 3.
        Place("W", S - 1, S);
        Place("W", S + 1, S);
        Assert.Equal(3, Game.ScoreSystem.GetPlayerScoreType(tP1, EScoreType.Road));
        Assert.Equal(1 + 3, Game.ScoreSystem.GetPlayerScoreType(tP1, EScoreType.Fairy));

        tTile = Board.CurrentTileData;
        PutTile(S, S - 5);
        EndTurn(tTile);
        Assert.True(Host.RunUntil(() => ScreenManager.Instance.GetScreen(EScreen.ResultScreen) != null, 600));
    }

    /// <summary>
    /// Two humans: a ginger tile puts the ginger man in a castle, where a follower may still go; the
    /// next ginger tile scores the castle he leaves (a point per tile for each follower) and moves
    /// him; his castle closing scores too.
    /// </summary>
    [Fact]
    public void GingerManScoresTheCastleHeLeavesAndTheCastleThatCloses()
    {
        StartGame(EGameVersion.Gingerbread, ECreatePlayerType.None, "HA", "F", "HB", "U");
        int S = Board.TotalGameTiles;
        CarcPlayer tP0 = Player(0);
        CarcPlayer tP1 = Player(1);

        TileData tGinger = Board.CurrentTileData;
        PutTile(S, S - 1);
        Game.HUD.OnPressCheckBtn();
        MeepleSlot tLeft = tGinger.m_MeepleSlot.Find(s => s.MeepleSlotType == EMeepleSlotType.Castle && s.m_AssociatedRegion.x == 0);
        MeepleSlot tRight = tGinger.m_MeepleSlot.Find(s => s.MeepleSlotType == EMeepleSlotType.Castle && s.m_AssociatedRegion.x == 6);
        Assert.True(Host.RunUntil(() => Board.GetSlotObj(tLeft).activeSelf, 300));
        Touch(Board.GetSlotObj(tLeft));
        EndTurn(tGinger);
        Assert.Same(tLeft, Board.m_Ginger.MeepleSlot);

        // Player 1 extends his castle and puts a follower in it.
        TileData tTile = Board.CurrentTileData;
        PutTile(S - 1, S - 1);
        Game.HUD.OnPressMeepleBtn((int)EMeepleType.Follower);
        Touch(Board.GetSlotObj(Slot(tTile, EMeepleSlotType.Castle)));
        EndTurn(tTile);
        Assert.Same(tP1, Slot(tTile, EMeepleSlotType.Castle).MeepleData.Owner);

        // The next ginger tile: the castle of 2 tiles he leaves gives 2 for player 1's follower.
        tGinger = Board.CurrentTileData;
        PutTile(S, S - 2);
        Game.HUD.OnPressCheckBtn();
        Assert.True(Host.RunUntil(() => Board.GetSlotObj(tRight).activeSelf, 300));
        Assert.Equal(2, Game.ScoreSystem.GetPlayerScoreType(tP1, EScoreType.Ginger));
        Touch(Board.GetSlotObj(tRight));
        EndTurn(tGinger);
        Assert.Same(tRight, Board.m_Ginger.MeepleSlot);
        Assert.Null(tLeft.MeepleData);

        // His castle closes with player 0's follower in it: 4 for the castle, 2 for the ginger man.
        Place("E", S + 1, S - 1, tP0, EMeepleSlotType.Castle);
        Assert.Equal(4, Game.ScoreSystem.GetPlayerScoreType(tP0, EScoreType.Castle));
        Assert.Equal(2, Game.ScoreSystem.GetPlayerScoreType(tP0, EScoreType.Ginger));

        tTile = Board.CurrentTileData;
        TileConnection tConnection = Board.GetNextTileAvailableConnections()[0];
        PutTile(tConnection.m_Pos.x, tConnection.m_Pos.y);
        EndTurn(tTile);
        Assert.True(Host.RunUntil(() => ScreenManager.Instance.GetScreen(EScreen.ResultScreen) != null, 600));
    }

    /// <summary>
    /// An AI's confirmed turn leaves it no meeple in hand: after its volcano turn the dragon is the
    /// board's, so its next dragon move does not take the board's dragon (or a follower it left on
    /// the board, which would go back to its supply) for the meeple it is placing.
    /// </summary>
    [Fact]
    public void AIConfirmedTurnLeavesNoMeepleInHand()
    {
        StartGame(EGameVersion.PrincessAndDragon, ECreatePlayerType.AIMedium, "VA", "U");
        TileData tVolcano = Board.CurrentTileData;
        Assert.True(Host.RunUntil(() => Board.CurrentTileData != tVolcano, 3000));
        Assert.NotNull(Board.m_Dragon);
        Assert.Null(((CarcAgent)Player(0).Agent).m_CurMeeple);
    }

    /// <summary>
    /// Two AI players, whose graph (the medium one, read as the game reads its graphs, with an
    /// EvaluateDistanceFromDragon node first) weighs their pieces against the dragon, play a short
    /// princess and dragon game past the volcano to the result screen.
    /// </summary>
    [Fact]
    public void AIPlayersPlayAPrincessAndDragonGame()
    {
        Boot();
        BillingService.RecordPurchase(EGameVersion.PrincessAndDragon.ToString());
        GameManager.Instance.GameInfo.AddExpansion(EGameVersion.PrincessAndDragon);
        LoadGame(new[] { ECreatePlayerType.AIMedium, ECreatePlayerType.AIMedium }, new[] { "Player 0", "Player 1" }, new[] { 0, 1 }, new[] { "VA", "B", "DA", "QB", "PA", "DB" });
        Assert.True(Host.RunUntil(() => Game != null && Game.AICanvasByType.Length > 0, 300));
        Assert.False(Game.GameStarted);
        string tDragonNode = "{\"type\":\"NodeEditorFramework.Standard.AIFuzzyNode\",\"name\":\"Dragon\",\"inputs\":[{\"name\":\"In\",\"type\":\"AIFlow\",\"side\":4}],\"outputs\":[{\"name\":\"Out\",\"type\":\"AIFlow\",\"side\":2}],"
            + "\"fields\":{\"AIFuzzyNodeType\":\"EvaluateDistanceFromDragon\",\"LowPeak\":0,\"MidPeak\":1,\"HighPeak\":2,\"LowRule\":\"Desirable\",\"MidRule\":\"None\",\"HighRule\":\"Undesirable\",\"weight\":1},\"rect\":[0,0,250,150]}";
        string tGraph = Resources.Load<TextAsset>("AICanvas/Level1_0").text.Replace("],\"connections\":[[0,0,1,0]", "," + tDragonNode + "],\"connections\":[[0,0,5,0],[5,0,1,0]");
        Game.AICanvasByType[(int)EAILevel.Medium].AiCanvas[0] = (AICanvas)JSONImportExport.ImportData(tGraph);
        Assert.True(Host.RunUntil(() => ScreenManager.Instance.GetScreen(EScreen.ResultScreen) != null, 6000));
        Assert.NotNull(Board.m_Dragon);
        Assert.Contains(Game.AICanvas.nodes, n => n is AIFuzzyNode && ((AIFuzzyNode)n).AIFuzzyNodeType == EAIFuzzyNodeType.EvaluateDistanceFromDragon);
    }
}
