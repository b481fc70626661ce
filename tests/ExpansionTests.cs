using System;
using System.Collections.Generic;
using allalor.carcassonne.input;
using allalor.screenmanager;
using UnityEngine;
using Xunit;

// One local game per expansion (a human and an AI seat, the expansion bought), from the start to
// the result screen; the board is prepared through the rules API where a rule needs a position.
public class ExpansionTests : ProgramTest
{
    static CarcPlayer Human
    {
        get { return GameManager.Instance.GameInfo.GetCarcPlayer(1); }
    }

    static CarcPlayer AI
    {
        get { return GameManager.Instance.GameInfo.GetCarcPlayer(2); }
    }

    /// <summary>
    /// Boots, buys and adds the versions, seats a human (local id 1, first) and an easy AI (id 2), and
    /// loads the game with the options: with the named deck, or with the deck the game deals itself
    /// when none is named.
    /// </summary>
    static void StartGame(EGameVersion[] aVersions, EGameOption[] aOptions, params string[] aDeck)
    {
        Boot();
        foreach (EGameVersion tVersion in aVersions)
        {
            Billing.BillingService.RecordPurchase(tVersion.ToString());
            GameManager.Instance.GameInfo.AddExpansion(tVersion);
        }
        if (aDeck.Length == 0)
        {
            GameManager.Instance.Cheat_NbMaxTileInGame = 9;
        }
        StartGame(new[] { ECreatePlayerType.None, ECreatePlayerType.AIEasy }, new[] { "Human", "AI" }, new[] { 1, 2 }, aDeck, aOptions);
    }

    /// <summary>
    /// The human's turn: the drawn tile goes on aPosition (the first free one if null) and, when a
    /// meeple type is given, that meeple on the tile's slot of aSlotType.
    /// </summary>
    static TileData HumanTurn(BoardPosition aPosition, EMeepleType aMeepleType = EMeepleType.None, EMeepleSlotType aSlotType = EMeepleSlotType.None)
    {
        Assert.True(Host.RunUntil(() => GameManager.Instance.GameInfo.CurrentPlayer == Human && Game.Board.GetNextTileAvailableConnections().Count > 0, 600));
        TileData tTile = Game.Board.CurrentTileData;
        Host.Run(10);
        BoardPosition tPosition = aPosition ?? Game.Board.GetNextTileAvailableConnections().Find(c => Game.Board.GetSelectionObj(c.m_Pos) != null).m_Pos;
        Assert.True(Host.RunUntil(() => Game.Board.GetSelectionObj(tPosition) != null, 60));
        Touch(Game.Board.GetSelectionObj(tPosition));
        Game.HUD.OnPressCheckBtn();
        Host.Run(20);
        if (aMeepleType != EMeepleType.None)
        {
            Game.HUD.OnPressMeepleBtn((int)aMeepleType);
            Touch(Board.GetSlotObj(tTile.m_MeepleSlot.Find(s => s.MeepleSlotType == aSlotType)));
            Assert.Equal(aMeepleType, tTile.m_MeepleSlot.Find(s => s.MeepleSlotType == aSlotType).MeepleData.MeepleType);
        }
        Game.HUD.OnPressCheckBtn();
        Assert.True(Host.RunUntil(() => Game.Board.CurrentTileData != tTile || Game.GameFlow.IsGameOver(), 120));
        return tTile;
    }

    /// <summary>
    /// The result screen comes and counts each player's points up to ScoreSystem's totals.
    /// </summary>
    static void AssertResultScreen()
    {
        Assert.True(Host.RunUntil(() => ScreenManager.Instance.GetScreen(EScreen.ResultScreen) != null, 900));
        Transform tRows = ((ResultScreen)ScreenManager.Instance.GetScreen(EScreen.ResultScreen)).ResultScreenPlayerContainer;
        Assert.True(Host.RunUntil(() => tRows.childCount == 2 && Array.TrueForAll(tRows.GetComponentsInChildren<ResultScreenPlayer>(), r => r.m_PointsText.text == Game.ScoreSystem.GetPlayerTotalScore(r.Player).ToString()), 3000));
    }

    /// <summary>
    /// Puts a tile of that name that is neither played nor in the deck on aX, aY, turned to the first
    /// rotation that fits its neighbours, with a meeple of aOwner on its slot of aSlotType, and commits
    /// it (closed features score).
    /// </summary>
    static TileData Place(string aName, int aX, int aY, CarcPlayer aOwner = null, EMeepleType aMeepleType = EMeepleType.Follower, EMeepleSlotType aSlotType = EMeepleSlotType.None)
    {
        Board tBoard = Game.Board;
        List<TileData> tDeck = tBoard.GetAllRemainingTiles(true);
        TileData tTile = TileManager.Instance.GameTiles.Find(t => t.m_Name == aName && !t.IsStartingTile && !tBoard.PlayedTiles.Contains(t.m_Key) && !tDeck.Contains(t));
        BoardPosition tPosition = new BoardPosition(aX, aY);
        tTile.Position = tPosition;
        tTile.Rotation = ETileEdge.Top;
        while (!Board.GetAllAdjacentBusyPositions(tBoard, tPosition).TrueForAll(p => tTile.CanConnect(tBoard.GetTileAt(p))))
        {
            tTile.Rotate();
            Assert.NotEqual(ETileEdge.Top, tTile.Rotation);
        }
        tBoard.HypotheticalSetCurrentTilePos(tTile, tPosition);
        Tile.PlaceTile(tTile, tBoard);
        if (aOwner != null)
        {
            PutMeeple(tTile, aOwner, aMeepleType, aSlotType);
        }
        Tile.ConfirmTilePlacement(tTile, tBoard, null, null, Tile.OnRegionClose);
        return tTile;
    }

    static void PutMeeple(TileData aTile, CarcPlayer aOwner, EMeepleType aMeepleType, EMeepleSlotType aSlotType, int aRow = -1)
    {
        MeepleSlot tSlot = aTile.m_MeepleSlot.Find(s => s.MeepleSlotType == aSlotType && (aRow < 0 || s.m_AssociatedRegion.y == aRow));
        Tile.PlaceMeeple(tSlot, NewMeeple(aOwner, aMeepleType), Game.Board);
    }

    /// <summary>
    /// A meeple of aOwner with its piece (a pooled follower object).
    /// </summary>
    static MeepleData NewMeeple(CarcPlayer aOwner, EMeepleType aMeepleType)
    {
        MeepleData tMeeple = new MeepleData(aOwner, aMeepleType, GameManager.Instance.PoolCreatorGame.GetObject(EPooledObject.EMeepleFollower).GetComponent<Meeple>());
        tMeeple.MeepleObject.Initialize(aOwner, true);
        return tMeeple;
    }

    static TileData StartTile
    {
        get { return Game.Board.GetTileAt(new BoardPosition(Game.Board.TotalGameTiles, Game.Board.TotalGameTiles)); }
    }

    /// <summary>
    /// The human puts the abbot on a monastery, later takes it back instead of placing a meeple and
    /// scores the monastery as it stands.
    /// </summary>
    [Fact]
    public void TheAbbotIsTakenBackWithItsPoints()
    {
        StartGame(new[] { EGameVersion.Abbot }, new EGameOption[0], "B", "U", "E", "U");
        int S = Game.Board.TotalGameTiles;
        Assert.True(Human.HasMeepleTypeAvailable(EMeepleType.Abbot));
        TileData tMonastery = HumanTurn(new BoardPosition(S, S - 1), EMeepleType.Abbot, EMeepleSlotType.Abbey);
        MeepleSlot tSlot = tMonastery.m_MeepleSlot.Find(s => s.MeepleSlotType == EMeepleSlotType.Abbey);
        Assert.Same(tSlot, ((CarcAgent)Human.Agent).MeepleSlotWithAbbot);
        Assert.False(Human.HasMeepleTypeAvailable(EMeepleType.Abbot));

        Assert.True(Host.RunUntil(() => GameManager.Instance.GameInfo.CurrentPlayer == Human, 600));
        Assert.True(Host.RunUntil(() => Game.Board.GetSelectionObj(Game.Board.GetNextTileAvailableConnections()[0].m_Pos) != null, 60));
        Touch(Game.Board.GetSelectionObj(Game.Board.GetNextTileAvailableConnections()[0].m_Pos));
        Game.HUD.OnPressCheckBtn();
        Host.Run(20);
        int tPoints = Game.Board.BoardState.GetRootRegionByMeepleSlot(tSlot).GetRegionScore(false);
        Assert.True(tPoints >= 2);
        Touch(Array.Find(tSlot.GetComponentsInChildren<ClickDetector>(true), c => c.SelectionOrder == EInputSelectionOrder.TakeBackMeeple).gameObject);
        Assert.Null(tSlot.MeepleData);
        Assert.True(Human.HasMeepleTypeAvailable(EMeepleType.Abbot));
        Assert.Null(((CarcAgent)Human.Agent).MeepleSlotWithAbbot);
        Assert.Equal(tPoints, Game.ScoreSystem.GetPlayerScoreType(Human, EScoreType.Abbey));
        AssertResultScreen();
    }

    /// <summary>
    /// A road with an inn (W, D, IB, A) closes: the AI's big follower outweighs the human's follower
    /// and scores 2 a tile. A castle with a cathedral (IA, D and three caps E) closes: 3 a tile. At the
    /// end the open inn road (ID and the human's U) and the open cathedral castle (ID, IA) score nothing.
    /// </summary>
    [Fact]
    public void InnsAndCathedralsDoubleWhenClosedAndScoreNothingOpen()
    {
        StartGame(new[] { EGameVersion.InnsAndCathedrals }, new EGameOption[0], "U", "B");
        Assert.True(Human.HasMeepleTypeAvailable(EMeepleType.BigFollower));
        int S = Game.Board.TotalGameTiles;
        PutMeeple(StartTile, Human, EMeepleType.Follower, EMeepleSlotType.Road);
        Place("W", S - 1, S);
        Place("IB", S + 1, S, AI, EMeepleType.BigFollower, EMeepleSlotType.Road);
        Place("A", S + 2, S);
        Assert.Equal(2 * 4, Game.ScoreSystem.GetPlayerScoreType(AI, EScoreType.Road));
        Assert.Equal(0, Game.ScoreSystem.GetPlayerScoreType(Human, EScoreType.Road));

        Place("IA", S, S + 1, Human, EMeepleType.Follower, EMeepleSlotType.Castle);
        Place("E", S - 1, S + 1);
        Place("E", S + 1, S + 1);
        Place("E", S, S + 2);
        Assert.Equal(3 * 5, Game.ScoreSystem.GetPlayerScoreType(Human, EScoreType.Castle));

        Place("ID", S + 1, S - 1, Human, EMeepleType.Follower, EMeepleSlotType.Road);
        Place("IA", S + 1, S - 2, AI, EMeepleType.Follower, EMeepleSlotType.Castle);
        HumanTurn(new BoardPosition(S, S - 1));
        AssertResultScreen();
        Assert.Equal(0, Game.ScoreSystem.GetPlayerScoreType(Human, EScoreType.Road));
        Assert.Equal(0, Game.ScoreSystem.GetPlayerScoreType(AI, EScoreType.Castle));
        Assert.Equal(3 * 5, Game.ScoreSystem.GetPlayerScoreType(Human, EScoreType.Castle));
    }

    /// <summary>
    /// The human closes the AI's castle with a wine tile and takes the wine (10 at the end for the
    /// most); puts a builder on its road and gets a second turn when it extends the road again; and
    /// its pig in its field adds one a closed castle. The result screen counts the wine's 10 too.
    /// </summary>
    [Fact]
    public void GoodsBuilderAndPigOfTradersAndBuilders()
    {
        StartGame(new[] { EGameVersion.TradersAndBuilders }, new[] { EGameOption.Fields }, "U", "B", "U", "E", "B");
        int S = Game.Board.TotalGameTiles;
        PutMeeple(StartTile, AI, EMeepleType.Follower, EMeepleSlotType.Castle);
        Place("TA", S, S + 1);
        Assert.Equal(2 * 2, Game.ScoreSystem.GetPlayerScoreType(AI, EScoreType.Castle));
        Assert.Equal(1, Human.NumberOfEachResource[ETradersResources.Wine]);
        Assert.Equal(0, AI.NumberOfEachResource[ETradersResources.Wine]);

        // The road and the field above it, which touches the closed castle: two farmers and the pig.
        PutMeeple(StartTile, Human, EMeepleType.Follower, EMeepleSlotType.Road);
        PutMeeple(StartTile, Human, EMeepleType.Follower, EMeepleSlotType.Field, 2);
        FieldRegion tField = (FieldRegion)Game.Board.BoardState.GetRootRegionByMeepleSlot(StartTile.m_MeepleSlot.Find(s => s.MeepleSlotType == EMeepleSlotType.Field && s.m_AssociatedRegion.y == 2));
        foreach (EMeepleType tType in new[] { EMeepleType.Follower, EMeepleType.Pig })
        {
            TileData tRoad = Place("U", S - 2 + (int)tType % 2, S);
            MeepleSlot tSlot = tRoad.m_MeepleSlot.Find(s => s.MeepleSlotType == EMeepleSlotType.Field && Game.Board.BoardState.GetRootRegionByMeepleSlot(s) == tField.GetRootRegion());
            Tile.PlaceMeeple(tSlot, NewMeeple(Human, tType), Game.Board);
        }

        HumanTurn(new BoardPosition(S + 1, S), EMeepleType.Builder, EMeepleSlotType.Road);
        Assert.Equal(AI, GameManager.Instance.GameInfo.CurrentPlayer);
        HumanTurn(new BoardPosition(S + 2, S));
        Assert.True(Human.HasDoubleTurn);
        Assert.Equal(Human, GameManager.Instance.GameInfo.CurrentPlayer);
        Assert.Equal("E", Game.Board.CurrentTileData.m_Name);
        HumanTurn(null);
        Assert.False(Human.HasDoubleTurn);
        AssertResultScreen();

        tField = (FieldRegion)tField.GetRootRegion();
        Assert.True(tField._ClosedCastle.Count >= 1);
        Assert.Equal(4 * tField._ClosedCastle.Count, Game.ScoreSystem.GetPlayerScoreType(Human, EScoreType.Field));
        Assert.Equal(GameFlow.POINTS_MOST_RESOURCES, Game.ScoreSystem.GetPlayerScoreType(Human, EScoreType.Resources));
    }

    /// <summary>
    /// The game deals its own deck (bounded to nine tiles): the spring starts, the river tiles come
    /// first with the lake last, and each is laid on the river.
    /// </summary>
    [Fact]
    public void TheRiverIsLaidFirstFromTheSpringToTheLake()
    {
        StartGame(new[] { EGameVersion.River }, new EGameOption[0]);
        Assert.Equal("RA", StartTile.m_Name);
        List<int> tDeck = GameManager.Instance.GameInfo.CarcGameState.GetStartGameEvent().TileList;
        List<TileData> tTiles = TileManager.Instance.GameTiles;
        Assert.Equal(9, tDeck.Count);
        Assert.True(tDeck.GetRange(0, 7).TrueForAll(k => tTiles[k].GameVersion == EGameVersion.River));
        Assert.Equal("RL", tTiles[tDeck[6]].m_Name);

        while (!Game.GameFlow.IsGameOver())
        {
            if (GameManager.Instance.GameInfo.CurrentPlayer == Human && Game.Board.CurrentTileData != null)
            {
                HumanTurn(null);
            }
            Host.Run(1);
        }
        AssertResultScreen();
        // The river's eight tiles all lie; a base tile that fits nowhere is put out of the game.
        Assert.InRange(Game.Board.PlayedTiles.Count, 8, 10);
        for (int i = 0; i < Game.Board.PlayedTiles.Count; i++)
        {
            TileData tTile = Game.Board.GetTileDataByID(Game.Board.PlayedTiles[i]);
            Assert.Equal(i < 8, tTile.GameVersion == EGameVersion.River);
            List<BoardPosition> tNeighbours = Board.GetAllAdjacentBusyPositions(Game.Board, tTile.Position);
            Assert.True(tNeighbours.TrueForAll(p => tTile.CanConnect(Game.Board.GetTileAt(p))));
        }
    }

    /// <summary>
    /// A garden takes only the abbot; the human's abbot in a garden scores it at the end like a
    /// monastery, on the result screen too.
    /// </summary>
    [Fact]
    public void AGardenTakesTheAbbotAndScoresLikeAMonastery()
    {
        StartGame(new[] { EGameVersion.ClosedGarden, EGameVersion.Abbot }, new EGameOption[0], "GA", "U", "B");
        int S = Game.Board.TotalGameTiles;
        Assert.True(Host.RunUntil(() => Game.Board.GetSelectionObj(new BoardPosition(S, S - 1)) != null, 60));
        Touch(Game.Board.GetSelectionObj(new BoardPosition(S, S - 1)));
        Game.HUD.OnPressCheckBtn();
        Host.Run(20);
        MeepleSlot tGarden = Game.Board.CurrentTileData.m_MeepleSlot.Find(s => s.MeepleSlotType == EMeepleSlotType.Garden);
        Game.HUD.OnPressMeepleBtn((int)EMeepleType.Follower);
        Assert.False(Board.GetSlotObj(tGarden).activeSelf);
        Game.HUD.OnPressMeepleBtn((int)EMeepleType.Abbot);
        Assert.True(Board.GetSlotObj(tGarden).activeSelf);
        Touch(Board.GetSlotObj(tGarden));
        Game.HUD.OnPressCheckBtn();
        Region tRegion = Game.Board.BoardState.GetRootRegionByMeepleSlot(tGarden);
        Assert.Equal(ERegion.Garden, tRegion.RegionType);
        HumanTurn(null);
        AssertResultScreen();
        Assert.Equal(9 - tRegion.GetFreePositions().Count, Game.ScoreSystem.GetPlayerScoreType(Human, EScoreType.Abbey));
        Assert.Equal(EMeepleType.Abbot, tGarden.MeepleData.MeepleType);
    }

    /// <summary>
    /// With the gardens and the gingerbread man both on, the tiles-left list counts each kind of tile
    /// apart.
    /// </summary>
    [Fact]
    public void TheTilesLeftListCountsTheGardenAndGingerTilesApart()
    {
        StartGame(new[] { EGameVersion.ClosedGarden, EGameVersion.Gingerbread }, new[] { EGameOption.TileRemainingList }, "U", "GA", "HA", "HB");
        Game.HUD.OnPressShowPopupTilesLeft();
        Host.Run(10);
        TileRemaining[] tRows = Game.HUD.m_PopupTilesLeft.GetComponentsInChildren<TileRemaining>();
        Assert.Equal(new[] { "GA 1/2", "HA 1/3", "HB 1/3" }, Array.ConvertAll(tRows, r => r.m_NameText.text + " " + r.m_CountText.text));
    }
}
