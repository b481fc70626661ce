/*
 * Checks that local save games and the other saved data blocks persist. Each test boots the
 * program and plays or sets data through the same screen and HUD calls a player would use, then
 * boots again on the same save folder. Snapshot turns the game state into one string, so the state
 * before saving and after resuming can be compared with a single equality check. NewGame,
 * WaitPlayable and PlayTurn drive a two-player game turn by turn through the frame loop.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using allalor.screenmanager;
using UnityEngine;
using Xunit;

// Local save games and the saved data blocks across a restart of the program (Host.Reset and a new
// boot on the same save folder).
public class SaveGameTests : ProgramTest
{
    /// <summary>
    /// A new local game of two humans with fields, as the setup screens leave it, on a fixed deck.
    /// </summary>
    static void NewGame(params string[] aDeck)
    {
        // Both seats use ECreatePlayerType.None with local ids 0 and 1. Because a deck is named,
        // LoadGame queues a start event with those tiles.
        LoadGame(new[] { ECreatePlayerType.None, ECreatePlayerType.None }, new[] { "Ann", "Bob" }, new[] { 0, 1 }, aDeck, EGameOption.Fields);
        WaitPlayable();
    }

    static void WaitPlayable()
    {
        // The game counts as playable only once loading is over and the board has a selection
        // object on the first square offered for the next tile.
        Assert.True(Host.RunUntil(() => Game != null && Game.GameStarted && !GameManager.Instance.IsLoadingGame && !GameManager.Instance.GameInfo.GameState.IsLoading && Game.Board.GetSelectionObj(Game.Board.GetNextTileAvailableConnections()[0].m_Pos) != null, 600));
    }

    /// <summary>
    /// The player to move puts the tile on its first offered square, with a follower on its first
    /// free slot that is not a field when aMeeple.
    /// </summary>
    static void PlayTurn(bool aMeeple)
    {
        // The tile is captured before it is placed, so the slot search and the end-of-turn check
        // still refer to it after the board moves on.
        TileData tTile = Game.Board.CurrentTileData;
        Assert.True(Host.RunUntil(() => Game.Board.GetSelectionObj(Game.Board.GetNextTileAvailableConnections()[0].m_Pos) != null, 60));
        Touch(Game.Board.GetSelectionObj(Game.Board.GetNextTileAvailableConnections()[0].m_Pos));
        // The first check press confirms the placement, and the 20 frames let the tile's slot
        // objects appear before they are inspected.
        Game.HUD.OnPressCheckBtn();
        Host.Run(20);
        // Only slots whose object is active count, and field slots are skipped. With no such slot
        // the turn ends without a follower even when aMeeple is set.
        MeepleSlot tSlot = tTile.m_MeepleSlot.Find(s => s.MeepleSlotType != EMeepleSlotType.Field && Board.GetSlotObj(s).activeSelf);
        if (aMeeple && tSlot != null)
        {
            Game.HUD.OnPressMeepleBtn((int)EMeepleType.Follower);
            Touch(Board.GetSlotObj(tSlot));
        }
        Game.HUD.OnPressCheckBtn();
        // The turn is over once the current tile has changed, or when the game has ended, which
        // covers the last tile.
        Assert.True(Host.RunUntil(() => Game.Board.CurrentTileData != tTile || Game.GameFlow.IsGameOver(), 120));
    }

    /// <summary>
    /// The board (tiles, turns, meeples on it), the scores, the meeples in hand, the deck and the
    /// player to move.
    /// </summary>
    static string Snapshot()
    {
        Board tBoard = Game.Board;
        CarcGameInfo tInfo = GameManager.Instance.GameInfo;
        // For example, tile key 12 at (1,0) with rotation 2, holding a follower of player 0 in
        // region 3, gives "12@1,0/2 m03".
        IEnumerable<string> tTiles = tBoard.PlayedTiles.Select(k => tBoard.GetTileDataByID(k)).Select(t => t.m_Key + "@" + t.Position.x + "," + t.Position.y + "/" + t.Rotation
            + string.Concat(t.m_MeepleSlot.Where(s => s.MeepleData != null).Select(s => " m" + s.MeepleData.Owner.LocalPlayerID + s.m_AssociatedRegion)));
        IEnumerable<string> tPlayers = new[] { 0, 1 }.Select(i => tInfo.GetCarcPlayer(i)).Select(p => p.Name + ":" + Game.ScoreSystem.GetPlayerTotalScore(p) + "/" + p.FollowerCountLeft);
        // The sections are joined with '|', so a difference anywhere (tiles, scores, mover,
        // current tile or tiles left) fails the comparison.
        return string.Join(";", tTiles) + "|" + string.Join(";", tPlayers) + "|" + tInfo.CurrentPlayer.LocalPlayerID + "|" + tBoard.CurrentTileData.m_Key + "|" + tBoard.NumberTilesRemaining;
    }

    /// <summary>
    /// From the main menu: a local game of two humans is set up and started; the pause screen's
    /// continue goes back to the game, its quit saves the game and leads to the main menu, whose
    /// resume list brings the game back as it was.
    /// </summary>
    [Fact]
    public void ALocalGameSetUpFromTheMenuIsPausedQuitAndResumedFromTheMenu()
    {
        Boot();
        Shown<MainMenuScreen>(EScreen.MainMenuScreen).OnLocalGameClick();
        PlayerSelectionScreen tPlayers = Shown<PlayerSelectionScreen>(EScreen.PlayerSelectionScreen);
        // Adding a human and removing the AI at index 0 gives the two-human setup that the summary
        // describes.
        Field<PlayerSelection>(tPlayers, "m_PlayerSelection").OnAddHumanClick();
        Field<PlayerSelection>(tPlayers, "m_PlayerSelection").OnRemoveAIClick(0);
        tPlayers.OnNextClick();
        Shown<ExpansionSelectionScreen>(EScreen.ExpansionSelectionScreen).OnNextClick();
        Shown<GameplayOptionsScreen>(EScreen.GameplayOptionsScreen).OnNextClick();
        Shown<GameOverviewScreen>(EScreen.GameOverviewScreen).OnNextClick();
        WaitPlayable();
        PlayTurn(true);
        PlayTurn(true);
        string tBefore = Snapshot();

        Game.HUD.OnPressPauseBtn();
        Shown<PauseScreen>(EScreen.PauseScreen).OnContinueClick();
        // After continue, Shown returns null, so the pause screen has been detached and not just
        // hidden.
        Assert.Null(Shown<PauseScreen>(EScreen.PauseScreen));
        PlayTurn(true);
        // The reference state is taken after the third turn, just before quitting, because that is
        // the state resuming must bring back.
        tBefore = Snapshot();
        Game.HUD.OnPressPauseBtn();
        Shown<PauseScreen>(EScreen.PauseScreen).OnQuitClick();
        // Quitting is complete only when the game is gone, the main menu is attached and the
        // loading screen has left.
        Assert.True(Host.RunUntil(() => Game == null && ScreenManager.Instance.ScreenExist(EScreen.MainMenuScreen) && !ScreenManager.Instance.ScreenExist(EScreen.LoadingScreen), 300));
        Assert.Single(ScreenManager.Instance.GetScreens(EScreen.MainMenuScreen));

        MainMenuScreen tMenu = Shown<MainMenuScreen>(EScreen.MainMenuScreen);
        tMenu.OnResumeGameClick();
        tMenu.m_HudResumeGame.OnOfflineGameClick();
        // Single holds because each test has its own empty save folder, so only this game's save
        // is listed.
        tMenu.m_HudResumeGame.m_GameListParent.GetComponentsInChildren<ResumeListGame>(false).Single().OnClick();
        WaitPlayable();
        Assert.Equal(tBefore, Snapshot());
    }

    [Fact]
    public void ALocalGameSavedMidwayIsListedAfterARestartResumedAsItWasAndPlayedToTheEnd()
    {
        Boot();
        // "E" is named twice. LoadGame skips keys already in the deck, so the two copies get two
        // different tiles.
        NewGame("E", "U", "V", "J", "B", "K", "E", "D");
        // The save name is read right after loading, so it can be matched against the list and the
        // row after the restart.
        string tSave = IglooSaveGameManager.Instance.CurrentSaveGame;
        for (int i = 0; i < 4; i++)
        {
            PlayTurn(true);
        }
        // At least one score is non-zero, so the snapshot also covers the score state.
        Assert.True(Game.ScoreSystem.GetPlayerTotalScore(GameManager.Instance.GameInfo.GetCarcPlayer(0)) + Game.ScoreSystem.GetPlayerTotalScore(GameManager.Instance.GameInfo.GetCarcPlayer(1)) > 0);
        string tBefore = Snapshot();
        GameManager.Instance.SaveLocalGame();

        // Boot resets the host but leaves SaveFolderSetting as the constructor set it, so the
        // second boot reads the folder just written.
        Boot();
        Assert.Contains(tSave, IglooSaveGameManager.Instance.SaveGameList.Keys);
        // A throwaway game is started only to reach the in-game resume panel on the HUD.
        NewGame("A", "B");
        HudResumeGame tPanel = Game.HUD.HudResumeGame;
        Game.HUD.OnPressResumeGameButton();
        ResumeListGame tRow = tPanel.m_GameListParent.GetComponentsInChildren<ResumeListGame>(false).Single();
        Assert.Equal(tSave, tRow.m_NameText.text);
        tRow.OnClick();
        // Resuming first unloads the running game (Game becomes null) before the saved one loads.
        Assert.True(Host.RunUntil(() => Game == null, 300));
        WaitPlayable();
        Assert.Equal(tBefore, Snapshot());
        Assert.Equal(tSave, IglooSaveGameManager.Instance.CurrentSaveGame);

        // Loading round 1 rewinds the game to two played tiles with player 1 to move. ResetRound
        // must then return it to the saved state.
        Cheat_UnitTest.LoadRound(1);
        Assert.True(Host.RunUntil(() => Game == null, 300));
        WaitPlayable();
        Assert.Equal(2, Game.Board.PlayedTiles.Count);
        Assert.Equal(1, GameManager.Instance.GameInfo.CurrentPlayer.LocalPlayerID);
        Cheat_UnitTest.ResetRound();
        Assert.True(Host.RunUntil(() => Game == null, 300));
        WaitPlayable();
        Assert.Equal(tBefore, Snapshot());

        // The game is then finished without followers, and it must end on the result screen.
        while (!Game.GameFlow.IsGameOver())
        {
            PlayTurn(false);
        }
        Assert.True(Host.RunUntil(() => ScreenManager.Instance.ScreenExist(EScreen.ResultScreen), 300));
    }

    [Fact]
    public void SettingsPrefsAndProfileSurviveARestartAndAnOlderBlockIsReadAtItsVersion()
    {
        // The folder is created before the first boot, so the handmade achievements block is
        // present when the program reads it.
        Directory.CreateDirectory(m_SaveFolder);
        // The block holds an int 0 followed by the ints 1 to 25. The assertions show that 1 lands
        // in m_WelcomeWagon and 25 in m_ShieldsUp, while m_PigHerder, beyond what the block holds,
        // stays 0.
        using (BinaryWriter tWriter = new BinaryWriter(File.Create(Path.Combine(m_SaveFolder, "Achievements.bin"))))
        {
            tWriter.Write(0);
            for (int i = 1; i <= 25; i++)
            {
                tWriter.Write(i);
            }
        }
        Boot();
        IglooSaveGameManager tSaves = IglooSaveGameManager.Instance;
        Assert.Equal(1, tSaves.DataAchievements.m_WelcomeWagon);
        Assert.Equal(25, tSaves.DataAchievements.m_ShieldsUp);
        Assert.Equal(0, tSaves.DataAchievements.m_PigHerder);
        tSaves.DataSettings.m_Language = 3;
        tSaves.SaveSettings();
        // The three flags map in order onto dead tile, fields and remaining tile list, as the
        // assertions after the restart show.
        tSaves.SaveGameOptionPrefs(true, false, true);
        // No explicit save call follows these two profile changes, so the restart checks that they
        // still reach the save folder.
        tSaves.DataProfile.m_OfflinePlayerName = "Ann";
        tSaves.AddProfileTotalRoads();

        Boot();
        tSaves = IglooSaveGameManager.Instance;
        Assert.Equal(3, tSaves.DataSettings.m_Language);
        Assert.True(tSaves.DataGamePrefs.m_DeadTileActivated && !tSaves.DataGamePrefs.m_FieldsActivated && tSaves.DataGamePrefs.m_RemainingTileListActivated);
        Assert.Equal("Ann", tSaves.DataProfile.m_OfflinePlayerName);
        Assert.Equal(1, tSaves.DataProfile.m_TotalRoads);
    }
}
