/*
 * The tests open a tutorial from a booted menu, then advance it only through HUD handlers, Touch
 * on board objects and clicks on the tutorial popup, running frames between actions so the
 * tutorial manager can react. After each action they assert the manager's current step, the popup
 * text or which board squares are offered. They finish by checking that the program is back in the
 * menu scene and out of tutorial mode. LoadTuto comes first, and PlayTile and PlaceMeeple then act
 * on the current drawn tile through the static Game state it sets up.
 */
using System;
using System.Collections.Generic;
using allalor.carcassonne.input;
using allalor.igloo.managers;
using allalor.screenmanager;
using LorvaTor.TutorialModule;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The tutorials, loaded from the menu and played through the program's own handlers to the menu again.
public class TutorialTests : ProgramTest
{
    public TutorialTests()
        : base(true)
    {
    }

    /// <summary>
    /// Boots, checks that the version has a tutorial, loads it, and waits with a limit of 300 for
    /// the game to report itself started.
    /// </summary>
    static void LoadTuto(EGameVersion aVersion)
    {
        Boot();
        Assert.True(GameManager.Instance.DoesGameVersionHaveTutorial(aVersion));
        GameManager.Instance.LoadTuto(aVersion);
        Assert.True(Host.RunUntil(() => Game != null && Game.GameStarted, 300));
    }

    /// <summary>
    /// Puts the drawn tile on the first square offered (or aPosition) and confirms it; with
    /// aSlotType, a meeple goes on the tile's slot of that type.
    /// </summary>
    static void PlayTile(BoardPosition aPosition, EMeepleSlotType aSlotType, bool aConfirmTurn)
    {
        // The drawn tile, kept so the follower goes on one of its slots.
        TileData tTile = Game.Board.CurrentTileData;
        // With no position, the first offered connection is used; an empty list would make this
        // index throw.
        BoardPosition tPosition = aPosition ?? Game.Board.GetNextTileAvailableConnections()[0].m_Pos;
        // The square's selection object may take frames to appear, so the touch waits for it.
        Assert.True(Host.RunUntil(() => Game.Board.GetSelectionObj(tPosition) != null, 60));
        Touch(Game.Board.GetSelectionObj(tPosition));
        Game.HUD.OnPressCheckBtn();
        Host.Run(5);
        if (aSlotType != EMeepleSlotType.None)
        {
            Game.HUD.OnPressMeepleBtn((int)EMeepleType.Follower);
            Touch(Board.GetSlotObj(tTile.m_MeepleSlot.Find(s => s.MeepleSlotType == aSlotType)));
        }
        // Left unconfirmed when aConfirmTurn is false, so the caller can check the step reached
        // before confirming.
        if (aConfirmTurn)
        {
            Game.HUD.OnPressCheckBtn();
            Host.Run(5);
        }
    }

    static void AssertBackAtTheMenu()
    {
        // Passes once the menu scene is active with its main menu screen; the game info must then
        // no longer mark a tutorial.
        Assert.True(Host.RunUntil(() => SceneManager.GetActiveScene().name == EScene.MenuScene.ToString() && ScreenManager.Instance.ScreenExist(EScreen.MainMenuScreen), 300));
        Assert.False(GameManager.Instance.GameInfo.IsTutorial());
    }

    [Fact]
    public void TheBaseTutorialRunsItsStepsThenGoesBackToTheMenu()
    {
        LoadTuto(EGameVersion.Base);
        TutorialManager tManager = TutorialManager.Instance;
        Host.Run(5);
        // The opening step waits for a popup click, and the pause menu is refused meanwhile.
        Assert.Equal(TutorialManager.ETutorialStep.STEP_CLICK, tManager.TutorialStep);
        Assert.False(tManager.CanOpenPauseMenu());
        tManager.m_Popup.OnClick();
        Assert.Equal(TutorialManager.ETutorialStep.STEP_PLACETILE, tManager.TutorialStep);
        Assert.Equal("Drag your tile next to a tile on the board so that its sides match, then confirm.", tManager.m_Popup.m_Text.text);

        // Placing the tile without confirming moves the step on to meeple placement.
        PlayTile(null, EMeepleSlotType.None, false);
        Assert.Equal(TutorialManager.ETutorialStep.STEP_PLACEMEEPLE, tManager.TutorialStep);
        Game.HUD.OnPressMeepleBtn((int)EMeepleType.Follower);
        // A follower on the drawn tile's castle slot moves the step to confirmation.
        Touch(Board.GetSlotObj(Game.Board.CurrentTileData.m_MeepleSlot.Find(s => s.MeepleSlotType == EMeepleSlotType.Castle)));
        Assert.Equal(TutorialManager.ETutorialStep.STEP_CONFIRM, tManager.TutorialStep);
        Game.HUD.OnPressCheckBtn();
        Assert.True(Host.RunUntil(() => tManager.TutorialStep == TutorialManager.ETutorialStep.STEP_AI_TURN, 120));

        Assert.True(Host.RunUntil(() => tManager.TutorialStep == TutorialManager.ETutorialStep.STEP_PLACETILE, 900));
        // After the AI's turn, PlayedTiles holds three entries.
        Assert.Equal(2, Game.Board.PlayedTiles.Count - 1);
        // This time PlayTile puts the follower on the Abbey slot, which leads to
        // STEP_PLACEMEEPLE2, and the check press confirms.
        PlayTile(null, EMeepleSlotType.Abbey, false);
        Assert.Equal(TutorialManager.ETutorialStep.STEP_PLACEMEEPLE2, tManager.TutorialStep);
        Game.HUD.OnPressCheckBtn();
        Assert.True(Host.RunUntil(() => tManager.TutorialStep == TutorialManager.ETutorialStep.STEP_AI_TURN, 120));
        Assert.True(Host.RunUntil(() => tManager.TutorialStep == TutorialManager.ETutorialStep.STEP_WAIT, 900));
        // After the second AI turn, the waiting step must give way to free play within a limit of
        // 75.
        Assert.True(Host.RunUntil(() => tManager.TutorialStep == TutorialManager.ETutorialStep.STEP_FREEPLAY, 75));

        // The last tiles, then the result screen's explanations, each waiting for its click.
        HashSet<TutorialManager.ETutorialStep> tResultSteps = new HashSet<TutorialManager.ETutorialStep>();
        // Results count as shown only when every player row's points text equals that player's
        // total from the score system, so a row still updating fails the check.
        Func<bool> tResultsShown = () =>
        {
            ResultScreen tResult = ScreenManager.Instance.GetScreen(EScreen.ResultScreen) as ResultScreen;
            return tResult != null && Array.TrueForAll(tResult.ResultScreenPlayerContainer.GetComponentsInChildren<ResultScreenPlayer>(), r => r.m_PointsText.text == Game.ScoreSystem.GetPlayerTotalScore(r.Player).ToString());
        };
        // Up to 6000 iterations, each ending with one frame, until the end step and settled
        // results coincide.
        for (int i = 0; i < 6000 && !(tManager.TutorialStep == TutorialManager.ETutorialStep.STEP_END && tResultsShown()); i++)
        {
            // In free play a tile is placed and confirmed only on the human player's turn, when a
            // square is offered and its selection object exists; on other turns frames just pass.
            if (tManager.TutorialStep == TutorialManager.ETutorialStep.STEP_FREEPLAY && GameManager.Instance.GameInfo.CurrentPlayer.Agent is HumanAgent && Game.Board.GetNextTileAvailableConnections().Count > 0 && Game.Board.GetSelectionObj(Game.Board.GetNextTileAvailableConnections()[0].m_Pos) != null)
            {
                PlayTile(null, EMeepleSlotType.None, true);
            }
            // Relies on the result explanation steps being declared at or after
            // STEP_WAIT_RESULT_ROAD_CLICK in the enum.
            if (tManager.TutorialStep >= TutorialManager.ETutorialStep.STEP_WAIT_RESULT_ROAD_CLICK)
            {
                TutorialManager.ETutorialStep tStep = tManager.TutorialStep;
                tResultSteps.Add(tStep);
                // Thirty frames without a change show that each explanation waits for its click
                // instead of moving on by itself.
                Host.Run(30);
                Assert.Equal(tStep, tManager.TutorialStep);
                tManager.m_Popup.OnClick();
            }
            Host.Run(1);
        }
        Assert.Equal(TutorialManager.ETutorialStep.STEP_END, tManager.TutorialStep);
        Assert.True(tResultsShown());
        // The castle and the monastery of the player's first two turns (unless the AI closed them).
        Assert.NotEmpty(tResultSteps);
        // The click on the end step leaves the tutorial.
        tManager.m_Popup.OnClick();
        AssertBackAtTheMenu();
        AssertNoException();
    }

    [Fact]
    public void AnExpansionTutorialRunsItsStepsThenGoesBackToTheMenu()
    {
        LoadTuto(EGameVersion.TradersAndBuilders);
        LHTutorialManager tManager = LHTutorialManager.Instance;
        Tutorial tTutorial = tManager.CurrentTutorial;
        Host.Run(5);
        Assert.Equal(0, tTutorial.CurrentStepIndex);
        Assert.Equal("Traders and Builders gives you a builder. Tap to go on.", tManager.m_Popup.m_Text.text);
        Assert.False(tManager.CanOpenPauseMenu());
        // Before the first popup click no offered square's selection object is active, so no tile
        // can be placed.
        Assert.All(Game.Board.GetNextTileAvailableConnections(), c => Assert.False(Game.Board.GetSelectionObj(c.m_Pos).activeSelf));
        tManager.m_Popup.OnClick();
        Host.Run(2);

        // Only the step's square is offered; a follower goes on the road.
        int S = Game.Board.TotalGameTiles;
        Assert.Equal(1, tTutorial.CurrentStepIndex);
        BoardPosition tPosition = tTutorial.CurrentStep.TilePosition;
        Assert.Equal(new BoardPosition(S + 1, S), tPosition);
        Assert.All(Game.Board.GetNextTileAvailableConnections(), c => Assert.Equal(c.m_Pos.Equals(tPosition), Game.Board.GetSelectionObj(c.m_Pos).activeSelf));
        PlayTile(tPosition, EMeepleSlotType.None, false);
        Assert.Equal(2, tTutorial.CurrentStepIndex);
        // Choosing the builder here leaves the step at 2, because this step waits for a follower.
        Game.HUD.OnPressMeepleBtn((int)EMeepleType.Builder);
        Host.Run(2);
        Assert.Equal(2, tTutorial.CurrentStepIndex);
        PlaceMeeple(EMeepleType.Follower);
        Assert.Equal(3, tTutorial.CurrentStepIndex);
        // Confirming moves to step 4; step 5 comes only after the AI's turn.
        Game.HUD.OnPressCheckBtn();
        Host.Run(2);
        Assert.Equal(4, tTutorial.CurrentStepIndex);

        // After the AI's turn the road is extended and the builder goes on it.
        Assert.True(Host.RunUntil(() => tTutorial.CurrentStepIndex == 5, 900));
        Assert.Equal(3, Game.Board.PlayedTiles.Count);
        PlayTile(new BoardPosition(S + 2, S), EMeepleSlotType.None, false);
        Assert.Equal(6, tTutorial.CurrentStepIndex);
        PlaceMeeple(EMeepleType.Builder);
        Assert.Equal(7, tTutorial.CurrentStepIndex);
        Game.HUD.OnPressCheckBtn();
        Host.Run(2);
        Assert.Equal(8, tTutorial.CurrentStepIndex);
        // The builder must sit on the road slot of the tile placed at (S + 2, S).
        Assert.Equal(EMeepleType.Builder, Game.Board.GetTileAt(new BoardPosition(S + 2, S)).m_MeepleSlot.Find(s => s.MeepleSlotType == EMeepleSlotType.Road).MeepleData.MeepleType);

        // The AI's turn, a second's wait, then the last text.
        Assert.True(Host.RunUntil(() => tTutorial.CurrentStepIndex == 9, 900));
        // Step 10 must follow step 9 within a limit of 40.
        Assert.True(Host.RunUntil(() => tTutorial.CurrentStepIndex == 10, 40));
        Host.Run(2);
        Assert.Equal("Each time you extend your builder's road, you play again. Tap to return to the menu.", tManager.m_Popup.m_Text.text);
        tManager.m_Popup.OnClick();
        AssertBackAtTheMenu();
        AssertNoException();
    }

    /// <summary>
    /// Selects aType on the HUD (the step waits for it), then puts it on the drawn tile's road.
    /// </summary>
    static void PlaceMeeple(EMeepleType aType)
    {
        Game.HUD.OnPressMeepleBtn((int)aType);
        // Two frames pass after the selection before the drawn tile's road slot is touched.
        Host.Run(2);
        Touch(Board.GetSlotObj(Game.Board.CurrentTileData.m_MeepleSlot.Find(s => s.MeepleSlotType == EMeepleSlotType.Road)));
    }
}
