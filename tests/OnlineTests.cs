using System;
using System.Collections.Generic;
using System.Linq;
using allalor.screenmanager;
using com.zenmerix.async;
using RentaBex.WelviNor.Allalor.Domain.GameState.Events;
using RentaBex.WelviNor.Plugin.Domain.GameState;
using UnityEngine;
using Xunit;
using GameMessage = RentaBex.WelviNor.Allalor.Domain.Message.Message;
using GameMessageType = RentaBex.WelviNor.Allalor.Domain.Message.MessageType;

// The program's online session against the server stand-in, with a second client (a bare session) in the same process.
public class OnlineTests : ProgramTest
{
    public OnlineTests()
        : base(true)
    {
    }

    static DowManager Me
    {
        get { return AsmodeeManager.Instance.DowManager; }
    }

    static void Boot()
    {
        Boot(900, () => AsmodeeManager.Instance.UserConnected);
    }

    /// <summary>
    /// From the main menu, after a game with friends left at its first screen, the program sets up
    /// a public game (players, expansions, options, online options with a karma level and the
    /// first game length, overview) and waits in the lobby, which seats it and lists its friend
    /// Bob; Bob takes the second seat, the lobby fills, the host (the program, seat 1) sends the
    /// start and the countdown loads the game, dealt aTiles tiles.
    /// </summary>
    static DowManager MeetAndStart(int aTiles = 3)
    {
        Boot();
        GameManager.Instance.Cheat_NbMaxTileInGame = aTiles;
        DowManager tBob = new DowManager("Bob");
        DowServer.Instance.AddBuddies(Me.GetMyPlayer().name, "Bob");
        Shown<MainMenuScreen>(EScreen.MainMenuScreen).OnOnlineGameClick();
        Shown<MultiplayerMenuScreen>(EScreen.MultiplayerMenuScreen).OnPrivateGameClick();
        Shown<PlayerSelectionScreen>(EScreen.PlayerSelectionScreen).OnPreviousClick();
        Shown<MainMenuScreen>(EScreen.MainMenuScreen).OnOnlineGameClick();
        Shown<MultiplayerMenuScreen>(EScreen.MultiplayerMenuScreen).OnPublicGameClick();
        Shown<PlayerSelectionScreen>(EScreen.PlayerSelectionScreen).OnNextClick();
        Shown<ExpansionSelectionScreen>(EScreen.ExpansionSelectionScreen).OnNextClick();
        Shown<GameplayOptionsScreen>(EScreen.GameplayOptionsScreen).OnNextClick();
        OnlineGameplayOptionsScreen tOptions = Shown<OnlineGameplayOptionsScreen>(EScreen.OnlineGameplayOptionsScreen);
        Assert.Equal("5m", Field<TMPro.TextMeshProUGUI>(tOptions, "m_DurationText").text);
        tOptions.OnKarmaClick();
        tOptions.OnNextClick();
        Assert.Equal(1, IglooSaveGameManager.Instance.DataGamePrefs.m_OnlineKarmaLevel);
        Shown<GameOverviewScreen>(EScreen.GameOverviewScreen).OnNextClick();
        MatchmakingLobbyScreen tLobby = Shown<MatchmakingLobbyScreen>(EScreen.MatchmakingLobbyScreen);
        Assert.Contains(tLobby.GetComponentsInChildren<PlayerInfoElement>(true), r => r.m_NameText.text == "Bob");
        Assert.Equal(new[] { Me.GetMyPlayer().name }, tLobby.m_LobbyPlayerObj.Where(s => s.gameObject.activeSelf).Select(s => s.m_NameText.text));
        tBob.EngageGame(IglooSaveGameManager.Instance.DataGamePrefs.m_OnlineGameDuration);
        Assert.Equal(1, Me.GetMyPlayer().id);
        Assert.True(ScreenManager.Instance.ScreenExist(EScreen.CountdownPopup));
        Assert.Null(Game);
        Assert.True(Host.RunUntil(() => Game != null && Game.GameStarted && !GameManager.Instance.IsLoadingGame, 600));
        Assert.False(ScreenManager.Instance.ScreenExist(EScreen.MatchmakingLobbyScreen));
        Assert.Equal(TimeSpan.FromMinutes(5), GameManager.Instance.GameInfo.GetCarcPlayer(2).TotalTime);
        return tBob;
    }

    static List<IEvent> LastEvents(DowManager aSession)
    {
        List<IEvent> tEvents = new List<IEvent>();
        CarcGameState.ReadMessage(aSession.Received.FindLast(m => m.client_data_request != null).client_data_request.data, tEvents);
        return tEvents;
    }

    /// <summary>
    /// The player to move puts the tile on its first offered square: the program at its HUD, Bob by
    /// a message, with a follower on the tile's first slot that is no field while none of his is out.
    /// </summary>
    static void PlayTurn(DowManager aBob)
    {
        TileData tTile = Game.Board.CurrentTileData;
        TileConnection tConnection = Game.Board.GetNextTileAvailableConnections()[0];
        if (GameManager.Instance.GameInfo.IsMyPlayerTurn())
        {
            Game.Board.SetCurrentTilePos(tConnection.m_Pos, tConnection.m_Rotation[0], Game.GameFlow.TileClicked);
            Game.HUD.OnPressCheckBtn();
            Host.Run(5);
            Game.HUD.OnPressCheckBtn();
            Assert.True(Host.RunUntil(() => Game.Board.CurrentTileData != tTile || Game.GameFlow.IsGameOver(), 120));
            PlaceTileEvent tSeen = (PlaceTileEvent)LastEvents(aBob).Find(e => e is PlaceTileEvent);
            Assert.Equal(tConnection.m_Pos, new BoardPosition(tSeen.PosX, tSeen.PosY));
        }
        else
        {
            MeepleSlot tSlot = tTile.m_MeepleSlot.Find(s => s.MeepleSlotType != EMeepleSlotType.Field);
            bool tFollower = !GameManager.Instance.GameInfo.CarcGameState.Events.Exists(e => e is PlaceMeepleEvent);
            List<IEvent> tTurn = new List<IEvent>() { new PlaceTileEvent(2, 2, tConnection.m_Pos.x, tConnection.m_Pos.y, (int)tConnection.m_Rotation[0]) };
            if (tFollower)
            {
                tTurn.Add(new PlaceMeepleEvent(2, 2, tSlot.m_AssociatedRegion.x, tSlot.m_AssociatedRegion.y, (int)EMeepleType.Follower, tTile.m_Key));
            }
            aBob.SendGameData(new List<int>() { 1 }, CarcGameState.WriteMessage(new GameMessage(new GameStateBase(), GameMessageType.PlayTile), tTurn));
            Assert.True(Host.RunUntil(() => Game.Board.CurrentTileData != tTile || Game.GameFlow.IsGameOver(), 120));
            Assert.Equal(tConnection.m_Pos, tTile.Position);
            Assert.Equal(tFollower, GameManager.Instance.GameInfo.CarcGameState.Events.Exists(e => e is PlaceMeepleEvent && ((PlaceMeepleEvent)e).TileID == tTile.m_Key));
        }
        Assert.Contains(tTile.m_Key, Game.Board.PlayedTiles);
    }

    /// <summary>
    /// aInviter invites the program (and aOthers) to a private game; the program accepts from the
    /// invitation popup and waits in the private lobby.
    /// </summary>
    static void InvitedAndAccepted(DowManager aInviter, params DowManager[] aOthers)
    {
        List<int> tInvited = new List<int>() { Me.GetMyPlayer().w_w_w_id };
        tInvited.AddRange(aOthers.Select(o => o.GetMyPlayer().w_w_w_id));
        aInviter.EngageGameWithFriends(tInvited, new GameConfiguration { timeout = 600, @private = true, data = CarcGameState.WriteMessage(new GameMessage(new GameStateBase(), GameMessageType.GameStarted), new List<IEvent>()) });
        Assert.True(Host.RunUntil(() => ScreenManager.Instance.ScreenExist(EScreen.InvitePopup), 60));
        ((InvitationPopup)ScreenManager.Instance.GetScreen(EScreen.InvitePopup)).OnOkClick();
        Assert.True(Host.RunUntil(() => ScreenManager.Instance.ScreenExist(EScreen.MatchmakingLobbyScreen), 300));
        Assert.True(GameManager.Instance.GameInfo.IsPrivate);
    }

    [Fact]
    public void TwoClientsMeetInTheLobbyAndPlayToTheResultScreen()
    {
        DowManager tBob = MeetAndStart();
        StartGameEvent tStart = (StartGameEvent)LastEvents(tBob).Find(e => e is StartGameEvent);
        Assert.Equal(new List<int>() { 1, 2 }, tStart.PlayerLocalId);
        Assert.Equal(3, tStart.TileList.Count);

        while (!Game.GameFlow.IsGameOver())
        {
            PlayTurn(tBob);
        }
        Assert.True(Host.RunUntil(() => ScreenManager.Instance.ScreenExist(EScreen.ResultScreen), 300));

        // Cat's invitation, accepted at the result screen, leads to her private lobby: the public
        // lobby, gone, no longer hears the lobby's events.
        InvitedAndAccepted(new DowManager("Cat"));
        AssertNoException();
    }

    /// <summary>
    /// The program leaves a game after two turns; the main menu's resume panel's online tab lists
    /// the game, and a click rebuilds it as it was, to be played on to its end.
    /// </summary>
    [Fact]
    public void AnOnlineGameInProgressIsResumedFromTheList()
    {
        DowManager tBob = MeetAndStart(5);
        PlayTurn(tBob);
        PlayTurn(tBob);
        Func<string> tSnapshot = () => string.Join(";", Game.Board.PlayedTiles.ConvertAll(k => k + "@" + Game.Board.GetTileDataByID(k).Position + "/" + Game.Board.GetTileDataByID(k).Rotation))
            + "|" + GameManager.Instance.GameInfo.CurrentPlayer.LocalPlayerID + "|" + Game.Board.CurrentTileData.m_Key + "|" + Game.ScoreSystem.GetPlayerTotalScore(GameManager.Instance.GameInfo.GetCarcPlayer(2)) + "/" + GameManager.Instance.GameInfo.GetCarcPlayer(2).FollowerCountLeft;
        string tBefore = tSnapshot();
        Game.HUD.OnPressPauseBtn();
        Shown<PauseScreen>(EScreen.PauseScreen).OnQuitClick();
        Assert.True(Host.RunUntil(() => Game == null && ScreenManager.Instance.ScreenExist(EScreen.MainMenuScreen), 300));

        MainMenuScreen tMenu = Shown<MainMenuScreen>(EScreen.MainMenuScreen);
        tMenu.OnResumeGameClick();
        tMenu.m_HudResumeGame.OnOnlineGameClick();
        ResumeListGame tRow = tMenu.m_HudResumeGame.m_GameListParent.GetComponentsInChildren<ResumeListGame>(false)[0];
        Assert.True(tRow.IsOnline);
        tRow.OnClick();
        Host.RunUntil(() => Game != null && Game.GameStarted && !GameManager.Instance.IsLoadingGame && tSnapshot() == tBefore, 900);
        Assert.Equal(tBefore, tSnapshot());
        while (!Game.GameFlow.IsGameOver())
        {
            PlayTurn(tBob);
        }
        Assert.True(Host.RunUntil(() => ScreenManager.Instance.ScreenExist(EScreen.ResultScreen), 300));
    }

    /// <summary>
    /// The main lobby's chat (the multiplayer menu's chat) and the game's chat panel show the lines
    /// the other side sends; the panel starts closed, shows a badge, lists the lines once opened and
    /// closes again.
    /// </summary>
    [Fact]
    public void ChatInTheLobbyAndInTheGameReachesTheOtherSide()
    {
        Boot();
        DowManager tBob = new DowManager("Bob");
        Shown<MainMenuScreen>(EScreen.MainMenuScreen).OnOnlineGameClick();
        Shown<MultiplayerMenuScreen>(EScreen.MultiplayerMenuScreen).OnChatClick();
        ChatController tChat = Shown<MatchmakingLobbyScreen>(EScreen.MatchmakingLobbyScreen).GetComponentInChildren<ChatController>();
        tBob.SendChatMessage("hello lobby", false);
        Host.Run(3);
        Assert.Equal(new[] { "hello lobby" }, tChat.GetComponentsInChildren<ChatMessage>().Select(m => m.m_Text.text));
        tChat.m_ChatInput.text = tChat.m_ChatTex.text = "hi Bob";
        tChat.OnSendChatClick();
        Assert.Equal("hi Bob", tBob.MainLobbyChatMessages[1].text);

        Host.Reset();
        tBob = MeetAndStart();
        Game.HUD.m_ChatInput.text = Game.HUD.m_ChatTex.text = "good luck";
        Game.HUD.OnSendChatClick();
        Assert.Equal("good luck", tBob.InGameChatMessages[0].text);
        tBob.SendChatMessage("thanks", true);
        Assert.True(Game.HUD.ChatNotif.activeSelf);
        Game.HUD.OnPressChatButton();
        Host.Run(3);
        Assert.Equal(new[] { "good luck", "thanks" }, Game.HUD.m_ChatPanel.GetComponentsInChildren<ChatMessage>().Select(m => m.m_Text.text));
        Game.HUD.OnPressChatButton();
        Assert.False(Game.HUD.m_ChatPanel.IsOpen());
    }

    /// <summary>
    /// The program sets up a game with its friends Bob and Cat (the friends' achievement counts
    /// them): the player selection opens the invitation screen, where both are seated and the AI
    /// seat is kicked; they receive the invitation from the overview, the lobby seats all three,
    /// each accept marks a seat joined, and the game starts for all three.
    /// </summary>
    [Fact]
    public void AGameWithTwoFriendsIsSetUpOnTheInvitationScreenAndStartsForAllThree()
    {
        Boot();
        DowManager[] tFriends = { new DowManager("Bob"), new DowManager("Cat") };
        DowServer.Instance.AddBuddies(Me.GetMyPlayer().name, "Bob");
        DowServer.Instance.AddBuddies(Me.GetMyPlayer().name, "Cat");
        Assert.Equal(2, IglooSaveGameManager.Instance.DataAchievements.GetAchievementGoal(AchievementList.WELL_MET));
        Shown<MainMenuScreen>(EScreen.MainMenuScreen).OnOnlineGameClick();
        Shown<MultiplayerMenuScreen>(EScreen.MultiplayerMenuScreen).OnPrivateGameClick();
        PlayerSelectionScreen tPlayers = Shown<PlayerSelectionScreen>(EScreen.PlayerSelectionScreen);
        Field<PlayerSelection>(tPlayers, "m_PlayerSelection").OnInviteFriendClick();
        InviteFriendScreen tInvite = Shown<InviteFriendScreen>(EScreen.InviteFriendScreen);
        InviteFriendElement[] tRows = tInvite.m_FriendListParent.GetComponentsInChildren<InviteFriendElement>();
        foreach (InviteFriendElement tRow in tRows)
        {
            tRow.OnSelectClick();
        }
        // Kicking the AI seat makes no friend row available again.
        Array.Find(tInvite.m_FriendSlotParent.GetComponentsInChildren<InviteFriendSlot>(), s => s.Player != null && s.Player.Agent is AIAgent).OnKickPlayerClick();
        Assert.DoesNotContain(tRows, r => r.m_Animator.GetBool("Available"));
        tInvite.OnBackClick();
        tPlayers.OnNextClick();
        Shown<ExpansionSelectionScreen>(EScreen.ExpansionSelectionScreen).OnNextClick();
        Shown<GameplayOptionsScreen>(EScreen.GameplayOptionsScreen).OnNextClick();
        Shown<OnlineGameplayOptionsScreen>(EScreen.OnlineGameplayOptionsScreen).OnNextClick();
        Shown<GameOverviewScreen>(EScreen.GameOverviewScreen).OnNextClick();
        MatchmakingLobbyScreen tLobby = Shown<MatchmakingLobbyScreen>(EScreen.MatchmakingLobbyScreen);
        Assert.Equal(new[] { Me.GetMyPlayer().name, "Bob", "Cat" }, tLobby.m_LobbyPlayerObj.Where(s => s.gameObject.activeSelf).Select(s => s.m_NameText.text));
        foreach (DowManager tFriend in tFriends)
        {
            GameCreatedRequest tInvitation = tFriend.Received.Find(m => m.game_created_request != null).game_created_request;
            Assert.Equal(Me.GetMyPlayer().w_w_w_id, tInvitation.invited_by);
            Assert.False(tLobby.m_LobbyPlayerObj[2].m_JoinedIndicator.activeSelf);
            tFriend.ServerConnection.AcceptInvitation(tInvitation.game_id);
            Assert.True(Array.Find(tLobby.m_LobbyPlayerObj, s => s.m_NameText.text == tFriend.GetMyPlayer().name).m_JoinedIndicator.activeSelf);
        }
        Assert.True(Host.RunUntil(() => Game != null && Game.GameStarted && !GameManager.Instance.IsLoadingGame, 600));
        Assert.Equal(new List<int>() { 1, 2, 3 }, GameManager.Instance.GameInfo.CarcGameState.NextPlayers);
        foreach (DowManager tFriend in tFriends)
        {
            Assert.Equal(new List<string>() { Me.GetMyPlayer().name, "Bob", "Cat" }, ((StartGameEvent)LastEvents(tFriend).Find(e => e is StartGameEvent)).PlayerName);
        }
    }

    /// <summary>
    /// Invited by Bob with Cat, the program accepts from the invitation popup and waits in the
    /// private lobby; Cat's decline reaches it and the lobby gives way to the main menu. An invitation
    /// accepted after Cat gave its game up leads back to the main menu too.
    /// </summary>
    [Fact]
    public void AnInvitationIsAcceptedAndAnotherDeclinedAndTheInviterSeesIt()
    {
        Boot();
        DowManager tBob = new DowManager("Bob");
        DowManager tCat = new DowManager("Cat");
        InvitedAndAccepted(tBob, tCat);
        Assert.Equal(3, GameManager.Instance.GameInfo.PlayerCount);

        tCat.DeclineGameInvite(tCat.Received.Find(m => m.game_created_request != null).game_created_request.game_id);
        Assert.Contains(tBob.Received, m => m.invitation_answered_request != null && m.invitation_answered_request.invitee.name == "Cat");
        Assert.True(Host.RunUntil(() => ScreenManager.Instance.ScreenExist(EScreen.InvitePopup), 60));
        // The lobby left, the refresh screen brings the main menu back.
        Assert.NotNull(Shown<MainMenuScreen>(EScreen.MainMenuScreen));
        Assert.False(ScreenManager.Instance.ScreenExist(EScreen.RefreshScreen) || ScreenManager.Instance.ScreenExist(EScreen.MatchmakingLobbyScreen));

        // Bob's next game, given up by Cat before the program accepts it, leads back to the main
        // menu, from where a local game still starts.
        ((InvitationPopup)ScreenManager.Instance.GetScreen(EScreen.InvitePopup)).OnOkClick();
        tBob.EngageGameWithFriends(new List<int>() { Me.GetMyPlayer().w_w_w_id, tCat.GetMyPlayer().w_w_w_id }, new GameConfiguration { timeout = 600, @private = true });
        Assert.True(Host.RunUntil(() => ScreenManager.Instance.ScreenExist(EScreen.InvitePopup), 60));
        tCat.DeclineGameInvite(tCat.Received.FindLast(m => m.game_created_request != null).game_created_request.game_id);
        ((InvitationPopup)ScreenManager.Instance.GetScreen(EScreen.InvitePopup)).OnOkClick();
        Assert.True(Host.RunUntil(() => ScreenManager.Instance.ScreenExist(EScreen.MainMenuScreen) && !ScreenManager.Instance.ScreenExist(EScreen.LoadingScreen), 300));
        Assert.False(ScreenManager.Instance.ScreenExist(EScreen.MatchmakingLobbyScreen));
        StartGame(new[] { ECreatePlayerType.None, ECreatePlayerType.AIEasy }, new[] { "Me", "AI" }, new[] { 1, 2 }, new string[0]);
    }

    /// <summary>
    /// The version check reads the version file the program ships; a program older than it
    /// declines an invitation and asks for an update.
    /// </summary>
    [Fact]
    public void AnOlderProgramDeclinesAnInvitationAndAsksForAnUpdate()
    {
        Boot();
        bool tLatest = false;
        GameManager.Instance.OnlineVersionChecker.HasLatestVersion((aSuccess, aLatest) => tLatest = aSuccess && aLatest);
        Assert.True(tLatest);
        ApplicationManager.Instance.Configuration.OnlineApplicationVersion = 0;
        DowManager tBob = new DowManager("Bob");
        tBob.EngageGameWithFriends(new List<int>() { Me.GetMyPlayer().w_w_w_id }, new GameConfiguration { timeout = 600, @private = true });
        Assert.True(Host.RunUntil(() => ScreenManager.Instance.ScreenExist(EScreen.GenericPopup), 60));
        Assert.False(ScreenManager.Instance.ScreenExist(EScreen.InvitePopup));
        Assert.Contains(tBob.Received, m => m.invitation_answered_request != null);
    }
}
