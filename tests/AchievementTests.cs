/*
 * Achievement counters are read straight from the save manager's achievement data. The play behind
 * them is driven either through the HUD or by calling the achievement manager directly. StartGame
 * puts a human in seat 0 ahead of the given seats, PlayTurn places one tile and an optional
 * follower through the HUD, and PlayCastleAndRoad chains three such turns into a complete game.
 * Each test boots first. Persistence is checked by resetting the host and booting again, and
 * unlocks are checked on the notification screen and in the server's award list.
 */
using System;
using System.Collections.Generic;
using allalor.carcassonne.input;
using allalor.screenmanager;
using Billing;
using UnityEngine;
using Xunit;

// Achievements counted by a local game run by the program's own classes, from the start.
public class AchievementTests : ProgramTest
{
    public AchievementTests()
        : base(true, true)
    {
    }

    /// <summary>
    /// Fetched from the save manager on every read, so after Host.Reset and a new Boot it reaches
    /// the data the new boot loaded instead of an object held from before.
    /// </summary>
    static AchievementsData Counters
    {
        get { return IglooSaveGameManager.Instance.DataAchievements; }
    }

    /// <summary>
    /// Seats a human first and then the given seats, and loads the game; aDeck names the tiles in
    /// draw order (a shuffled deck when empty).
    /// </summary>
    static void StartGame(ECreatePlayerType[] aOthers, params string[] aDeck)
    {
        // Every array is one longer than aOthers because index 0 is the human, and tIds[0] keeps
        // the default 0. With five expert seats there are six seats, named Me and Other 0 to Other
        // 4, with ids 0 to 5.
        ECreatePlayerType[] tSeats = new ECreatePlayerType[aOthers.Length + 1];
        string[] tNames = new string[aOthers.Length + 1];
        int[] tIds = new int[aOthers.Length + 1];
        tSeats[0] = ECreatePlayerType.None;
        tNames[0] = "Me";
        for (int i = 0; i < aOthers.Length; i++)
        {
            tSeats[i + 1] = aOthers[i];
            tNames[i + 1] = "Other " + i;
            tIds[i + 1] = i + 1;
        }
        StartGame(tSeats, tNames, tIds, aDeck);
    }

    /// <summary>
    /// Plays the current tile at the position through the HUD, with a follower of the current player
    /// on the tile's slot of aSlotType (none for None).
    /// </summary>
    static void PlayTurn(int aX, int aY, ETileEdge aRotation, EMeepleSlotType aSlotType)
    {
        // Held before the turn so the final wait can tell that the board has moved on to another
        // drawn tile.
        TileData tTile = Game.Board.CurrentTileData;
        // The tile goes straight to the square and rotation, with StepDone as the step's callback,
        // so no selection square has to be touched.
        Game.Board.SetCurrentTilePos(new BoardPosition(aX, aY), aRotation, Game.GameFlow.StepDone);
        // This first press confirms the tile; the ten frames let the meeple step open before the
        // follower button is pressed.
        Game.HUD.OnPressCheckBtn();
        Host.Run(10);
        if (aSlotType != EMeepleSlotType.None)
        {
            Game.HUD.OnPressMeepleBtn((int)EMeepleType.Follower);
            Touch(Board.GetSlotObj(tTile.m_MeepleSlot.Find(s => s.MeepleSlotType == aSlotType)));
        }
        // The second press ends the turn, with or without a follower.
        Game.HUD.OnPressCheckBtn();
        // Game over is accepted as well, because no further drawn tile follows the last tile of
        // the deck.
        Assert.True(Host.RunUntil(() => Game.Board.CurrentTileData != tTile || Game.GameFlow.IsGameOver(), 120));
    }

    /// <summary>
    /// The start tile (castle up, road across) at (S, S): my knight closes the castle with E above it,
    /// the other player ends the road with W, my follower on A closes it; the deck is then empty.
    /// </summary>
    static void PlayCastleAndRoad()
    {
        // One other human, so turns alternate me, other, me over the three named tiles.
        StartGame(new ECreatePlayerType[] { ECreatePlayerType.None }, "E", "W", "A");
        // Squares are given relative to (S, S), where the start tile lies.
        int S = Game.Board.TotalGameTiles;
        PlayTurn(S, S + 1, ETileEdge.Bottom, EMeepleSlotType.Castle);
        PlayTurn(S - 1, S, ETileEdge.Top, EMeepleSlotType.None);
        PlayTurn(S + 1, S, ETileEdge.Left, EMeepleSlotType.Road);
        // Three tiles in the deck and three turns played, so nothing is left to draw.
        Assert.True(Game.GameFlow.IsGameOver());
    }

    [Fact]
    public void AGameCountsTheCompletedCastleAndRoadAndTheCountersSurviveARestart()
    {
        Boot();
        PlayCastleAndRoad();
        // This game has one completed castle and one completed road, each counted once for the
        // human.
        Assert.Equal(1, Counters.GetAchievementGoal(AchievementList.UNDER_CONSTRUCTION));
        Assert.Equal(1, Counters.GetAchievementGoal(AchievementList.MAKING_CONNECTIONS));
        Assert.Equal(0, Counters.GetAchievementGoal(AchievementList.A_HIGHER_CALLING));

        // Resetting the host and booting again makes the counters come back from the saved data,
        // which shows they were written.
        Host.Reset();
        Boot();
        Assert.Equal(1, Counters.GetAchievementGoal(AchievementList.UNDER_CONSTRUCTION));
        Assert.Equal(1, Counters.GetAchievementGoal(AchievementList.MAKING_CONNECTIONS));
    }

    [Fact]
    public void CountingToAGoalUnlocksOnce()
    {
        Boot();
        // The counter is put one below its goal so that the castle closed in PlayCastleAndRoad
        // reaches it; with a goal of 5 it starts at 4 and ends at 5.
        Counters.SetAchievementGoal(AchievementList.UNDER_CONSTRUCTION, AchievementManager.Instance.GetData(AchievementList.UNDER_CONSTRUCTION).m_Goal - 1);
        int tShown = 0;
        // Polled every frame by RunUntil. Once the notification for this achievement shows, its
        // title is checked and a handler counting its closings is attached. Returning true ends
        // the wait, so the handler is attached only once.
        Func<bool> tNotified = () =>
        {
            AchievementUnlockedNotification tScreen = ScreenManager.Instance.GetScreen(EScreen.AchievementUnlockedNotification) as AchievementUnlockedNotification;
            if (tScreen != null && tScreen.m_AchievementData.m_Type == AchievementList.UNDER_CONSTRUCTION)
            {
                Assert.Equal("Under Construction", tScreen.AchievementUnloked.GetComponent<TMPro.TextMeshProUGUI>().text);
                tScreen.Closed += r => tShown++;
                return true;
            }
            return false;
        };
        PlayCastleAndRoad();
        Assert.True(Host.RunUntil(tNotified, 300));
        Assert.True(AchievementManager.Instance.GetData(AchievementList.UNDER_CONSTRUCTION).IsDone);

        // A second completed castle after the unlock. The wait for a single closing and the empty
        // notification slot 60 frames later show that no second notification appears, and the
        // counter stays at the goal.
        AchievementManager.Instance.CompleteCastle(new List<CarcPlayer>() { GameManager.Instance.GameInfo.GetCarcPlayer(0) }, 2, new List<MeepleData>(), 0, 0);
        Assert.True(Host.RunUntil(() => tShown == 1, 600));
        Host.Run(60);
        Assert.Null(ScreenManager.Instance.GetScreen(EScreen.AchievementUnlockedNotification));
        Assert.Equal(AchievementManager.Instance.GetData(AchievementList.UNDER_CONSTRUCTION).m_Goal, Counters.GetAchievementGoal(AchievementList.UNDER_CONSTRUCTION));
        // The server's award list for the local player holds this achievement exactly once.
        List<string> tAwards = DowServer.Instance.GetAwards(AsmodeeManager.Instance.DowManager.GetMyPlayer().w_w_w_id);
        Assert.Equal(1, tAwards.FindAll(t => t == AchievementList.UNDER_CONSTRUCTION.ToString()).Count);

        // After a restart the server still holds the award: it is not notified again.
        Boot(900, () => AchievementManager.Instance.mIsAchievementReady);
        // A few frames after the restart give any notification a chance to appear before its
        // absence is asserted.
        Host.Run(10);
        Assert.True(AchievementManager.Instance.GetData(AchievementList.UNDER_CONSTRUCTION).IsDone);
        Assert.Null(ScreenManager.Instance.GetScreen(EScreen.AchievementUnlockedNotification));
    }

    [Fact]
    public void AnExpansionsAchievementCountsOnlyOnceTheExpansionIsOwned()
    {
        Boot();
        // An empty deck argument, so the deck is shuffled; no turn is played here.
        StartGame(new ECreatePlayerType[] { ECreatePlayerType.None });
        List<CarcPlayer> tMe = new List<CarcPlayer>() { GameManager.Instance.GameInfo.GetCarcPlayer(0) };
        // The achievement manager is called directly, with no tile placed.
        AchievementManager.Instance.CompleteRoad(tMe, 3, true);
        Assert.Equal(1, Counters.GetAchievementGoal(AchievementList.MAKING_CONNECTIONS));
        Assert.Equal(0, Counters.GetAchievementGoal(AchievementList.BED_AND_BREAKFAST));

        // Recording the purchase makes the expansion owned. The same completed road then counts
        // for both achievements, raising the first from 1 to 2 and the second from 0 to 1.
        BillingService.RecordPurchase(EStoreItem.InnsAndCathedrals.ToString());
        AchievementManager.Instance.CompleteRoad(tMe, 3, true);
        Assert.Equal(2, Counters.GetAchievementGoal(AchievementList.MAKING_CONNECTIONS));
        Assert.Equal(1, Counters.GetAchievementGoal(AchievementList.BED_AND_BREAKFAST));
    }

    /// <summary>
    /// With five expert opponents the human's win counts once; five hard ones leave the counter at
    /// 0.
    /// </summary>
    [Theory]
    [InlineData(ECreatePlayerType.AIExpert, 1)]
    [InlineData(ECreatePlayerType.AIHard, 0)]
    public void BeatingFiveExpertsCountsForTheExpertsAchievement(ECreatePlayerType aLevel, int aCount)
    {
        Boot();
        StartGame(new ECreatePlayerType[] { aLevel, aLevel, aLevel, aLevel, aLevel });
        // These are the only points given, so the human leads the five AIs.
        Game.ScoreSystem.AddRewardToPlayer(GameManager.Instance.GameInfo.GetCarcPlayer(0), new RegionReward() { PointsWon = 4, m_ScoreType = EScoreType.Castle });
        // The scores go straight to the end-of-game check without the game being played.
        AchievementManager.Instance.NewGameDone(Game.ScoreSystem.GetAllPlayerScore());
        Assert.Equal(aCount, Counters.GetAchievementGoal(AchievementList.ROYAL_RUMBLE));
    }
}
