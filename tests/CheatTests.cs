/*
 * Cheats are driven the way a tester would drive them. Run opens the cheat list through the host's
 * key if it is hidden, types each value into the field named after its parameter, clicks the
 * cheat's button and runs a frame. Each test then asserts the cheat's effect on the game manager,
 * the saves, the screens or the camera. GameManager's tile cap is set before a game starts to keep
 * it short. Save and round tests reboot or wait for the game to reload before reading state, and
 * every test ends by asserting that no exception was raised.
 */
using System;
using System.IO;
using System.Linq;
using allalor.screenmanager;
using Allalor.Igloo.CheatManager;
using CarcassonneUI.Cheats;
using UnityEngine;
using Xunit;

// The developers' cheat and debug panels, each run from the start to its effect.
public class CheatTests : ProgramTest
{
    public CheatTests()
        : base(true)
    {
    }

    /// <summary>
    /// The cheat list opened with its key if it is hidden, each value typed into the field under
    /// its parameter's name (aFields: name, value, ...) and the cheat's button clicked.
    /// </summary>
    static void Run(string aName, params string[] aFields)
    {
        // Opened only when hidden, because some cheats close the list once run (the AI test
        // asserts it), and a later Run must find the list shown again.
        if (!CheatManager.Instance.CheatsVisible)
        {
            Host.PressKey(CheatManager.CHEATS_KEY);
            Host.Run(1);
        }
        // aFields holds name and value pairs, hence the step of two: the field named by element i
        // receives element i + 1.
        for (int i = 0; i < aFields.Length; i += 2)
        {
            Host.TypeGUI(aFields[i], aFields[i + 1]);
        }
        // The button is found by the cheat's label; the frame afterwards lets the click take
        // effect.
        Host.ClickGUI(aName);
        Host.Run(1);
    }

    [Fact]
    public void TheKeyOpensTheCheatListWhoseButtonPlaysTheAIFunctionalTestToTheResultScreen()
    {
        Boot();
        // Each cheat is listed as category/name. The first four are checked in order, and the
        // round-load cheat may appear anywhere in the list.
        string[] tCheats = CheatManager.Instance.Cheats.Select(c => c.Category + "/" + c.Name).ToArray();
        Assert.Equal(new[] { "AI/Start AI Functional Test", "AI/Wait AI Mode", "Achievements/Reset All Achievements", "Achievements/Set Specific Achievement" }, tCheats.Take(4));
        Assert.Contains("Unit Test/Load round", tCheats);

        // A cap of four tiles keeps the functional test short.
        GameManager.Instance.Cheat_NbMaxTileInGame = 4;
        // Levels are given by letter, and a lowercase m is accepted: E, m and C become Easy,
        // Medium and Champion in the player names asserted below.
        Run("Start AI Functional Test", "AI1Level", "E", "AI2Level", "m", "AI3Level", "C");
        // Starting the test closes the cheat list.
        Assert.False(CheatManager.Instance.CheatsVisible);
        Assert.True(Host.RunUntil(() => ScreenManager.Instance.GetScreen(EScreen.ResultScreen) != null, 900));
        Assert.True(GameManager.Instance.GameInfo.IsAIFunctionalTest);
        Assert.Equal(new[] { "AI 1 (Easy)", "AI 2 (Medium)", "AI 3 (Champion)" }, GameManager.Instance.GameInfo.PlayersBySlotIndex.Values.Select(p => p.Name));
        Assert.InRange(Game.Board.PlayedTiles.Count, 2, 5);
        AssertNoException();
    }

    /// <summary>
    /// In wait-AI mode each AI turn waits until the tester releases it (the space key).
    /// </summary>
    [Fact]
    public void WaitAIModePausesEachAITurnUntilReleased()
    {
        Boot();
        // Two tiles, so the loop below covers the whole game: two AI turns, each released once.
        GameManager.Instance.Cheat_NbMaxTileInGame = 2;
        Run("Start AI Functional Test", "AI1Level", "H", "AI2Level", "E");
        // Run after the test has started; Run reopens the list first because the start closed it.
        Run("Wait AI Mode");
        Assert.True(Host.RunUntil(() => Game != null && Game.GameStarted, 300));
        // tPlayed counts the tiles on the board, start tile included. On the first pass the count
        // stays at 1 after 60 frames and space brings it to 2; on the second it stays at 2 and
        // space brings it to 3.
        for (int tPlayed = 1; tPlayed <= 2; tPlayed++)
        {
            Host.Run(60);
            Assert.Equal(tPlayed, Game.Board.PlayedTiles.Count);
            Host.PressKey(KeyCode.Space);
            Assert.True(Host.RunUntil(() => Game.Board.PlayedTiles.Count == tPlayed + 1, 120));
        }
        Assert.True(Host.RunUntil(() => ScreenManager.Instance.GetScreen(EScreen.ResultScreen) != null, 300));
        AssertNoException();
    }

    [Fact]
    public void AchievementCheatsSetOneAndResetAllOnlyWhenConfirmed()
    {
        Boot();
        IglooSaveGameManager tSaves = IglooSaveGameManager.Instance;
        // The third is capped at its goal, 1.
        Run("Set Specific Achievement", "A_HIGHER_CALLING", "3", "CHURCH_AND_STATE", "2");
        Assert.Equal(3, tSaves.DataAchievements.GetAchievementGoal(AchievementList.A_HIGHER_CALLING));
        Assert.Equal(1, tSaves.DataAchievements.GetAchievementGoal(AchievementList.CHURCH_AND_STATE));
        // Without the confirmation field set to True the reset changes nothing, so the first
        // counter still reads 3.
        Run("Reset All Achievements");
        Assert.Equal(3, tSaves.DataAchievements.GetAchievementGoal(AchievementList.A_HIGHER_CALLING));
        // With the confirmation typed the reset goes through; the five frames give it time to be
        // stored.
        Run("Reset All Achievements", "ConfirmationSecurity", "True");
        Host.Run(5);

        // A fresh boot reads the counters back from storage, so the 0 shows the reset was written
        // and not just held in memory.
        Boot();
        Assert.Equal(0, IglooSaveGameManager.Instance.DataAchievements.GetAchievementGoal(AchievementList.A_HIGHER_CALLING));
        AssertNoException();
    }

    /// <summary>
    /// A round load or reset tears the game down and rebuilds it. Play may resume only once the
    /// game has started and neither the manager nor the game state reports loading.
    /// </summary>
    static void WaitPlayable()
    {
        Assert.True(Host.RunUntil(() => Game != null && Game.GameStarted && !GameManager.Instance.IsLoadingGame && !GameManager.Instance.GameInfo.GameState.IsLoading, 600));
    }

    /// <summary>
    /// Two humans each put their tile on the first offered square; the force save writes the
    /// game, a round load replays it to that round and the reset goes back to the game saved.
    /// </summary>
    [Fact]
    public void UnitTestCheatsSaveLoadARoundAndResetIt()
    {
        Boot();
        // With no round loaded there is no game to go back to: the list stays open.
        Run("Reset Load round");
        Assert.True(CheatManager.Instance.CheatsVisible);
        // Five tiles cap the game. The two humans are added directly and the game is loaded
        // without going through the setup screens.
        GameManager.Instance.Cheat_NbMaxTileInGame = 5;
        GameManager.Instance.GameInfo.AddPlayer(ECreatePlayerType.None, "Ann", 0, 0, 0);
        GameManager.Instance.GameInfo.AddPlayer(ECreatePlayerType.None, "Bob", 1, 1, 1);
        GameManager.Instance.LoadGame();
        WaitPlayable();
        // Each turn touches the first square offered for the drawn tile and confirms the tile. It
        // waits 20 frames for the meeple step, confirms again with no meeple, then waits for the
        // next drawn tile.
        for (int i = 0; i < 2; i++)
        {
            TileData tTile = Game.Board.CurrentTileData;
            Assert.True(Host.RunUntil(() => Game.Board.GetSelectionObj(Game.Board.GetNextTileAvailableConnections()[0].m_Pos) != null, 60));
            Touch(Game.Board.GetSelectionObj(Game.Board.GetNextTileAvailableConnections()[0].m_Pos));
            Game.HUD.OnPressCheckBtn();
            Host.Run(20);
            Game.HUD.OnPressCheckBtn();
            Assert.True(Host.RunUntil(() => Game.Board.CurrentTileData != tTile, 120));
        }
        // The save file sits under the save folder's game-save path, named after the current save.
        // It is deleted first so that its presence afterwards proves the force save wrote it.
        string tSave = Path.Combine(m_SaveFolder, GameManager.SAVEGAME_PATH, IglooSaveGameManager.Instance.CurrentSaveGame + ".sav");
        File.Delete(tSave);
        Run("Force Save Local Game");
        Assert.True(File.Exists(tSave));

        // Before the load three tiles lie on the board: the start tile and two turns. The round
        // load drops the game (Game becomes null) and rebuilds it one turn earlier, with two tiles
        // and LocalPlayerID 1 to play.
        Run("Load round");
        Assert.True(Host.RunUntil(() => Game == null, 300));
        WaitPlayable();
        Assert.Equal(2, Game.Board.PlayedTiles.Count);
        Assert.Equal(1, GameManager.Instance.GameInfo.CurrentPlayer.LocalPlayerID);
        // The reset rebuilds the game as saved, with three tiles again, and sets Cheat_LoadRound
        // back to -1.
        Run("Reset Load round");
        Assert.True(Host.RunUntil(() => Game == null, 300));
        WaitPlayable();
        Assert.Equal(3, Game.Board.PlayedTiles.Count);
        Assert.Equal(-1, GameManager.Instance.Cheat_LoadRound);
        AssertNoException();
    }

    /// <summary>
    /// The unit-test window, started with the field view and the result skipped: the next game
    /// (two AIs, with fields) shows the field view from its first tile and its result screen skips
    /// its steps; the stop cheat ends the run.
    /// </summary>
    [Fact]
    public void TheUnitTestWindowStartsARunThatShowsTheFieldViewAndSkipsTheResult()
    {
        Boot();
        // The window is opened with both toggles on, and pressing start closes it; the choices
        // then apply to the next game.
        Run("Display Unit Test Window");
        UnitTestScreen tWindow = Shown<UnitTestScreen>(EScreen.UnitTest);
        tWindow.m_DisplayFieldToggle.isOn = true;
        tWindow.m_SkipResultToggle.isOn = true;
        tWindow.OnStartClick();
        Assert.False(ScreenManager.Instance.ScreenExist(EScreen.UnitTest));

        // Three tiles keep the run short.
        GameManager.Instance.Cheat_NbMaxTileInGame = 3;
        LoadGame(new[] { ECreatePlayerType.AIEasy, ECreatePlayerType.AIEasy }, new[] { "AI 1", "AI 2" }, new[] { 0, 1 }, new string[0], EGameOption.Fields);
        Assert.True(Host.RunUntil(() => Game != null && Game.RegionViewerActive, 600));
        ResultScreen tResult = null;
        // The screen is stored inside the condition so its skip button can be tested in the same
        // poll; the wait ends once that button is no longer interactable.
        Assert.True(Host.RunUntil(() => (tResult = (ResultScreen)ScreenManager.Instance.GetScreen(EScreen.ResultScreen)) != null && !tResult.m_SkipBtn.interactable, 900));
        // Stopping ends the run and leaves the cheat list closed.
        Run("Stop Unit Test");
        Assert.False(UnitTestManager.Instance.UnitTestStarted || CheatManager.Instance.CheatsVisible);
        AssertNoException();
    }

    [Fact]
    public void TheTileSelectorOpensFromItsCheatAndListsTheTilesOfTheTileMap()
    {
        Boot();
        // One more frame lets the selector screen appear.
        Run("Tile Selector");
        Host.Run(1);
        CheatTileSelectorScreen tScreen = (CheatTileSelectorScreen)ScreenManager.Instance.GetScreen(EScreen.CheatTileSelector);
        // The first tile map is the base game's; its 24 tiles are listed with A first and X last.
        Assert.Equal(EGameVersion.Base, tScreen.m_TileMaps[0]._SelectionGameVersion);
        Transform tList = tScreen.m_TileSelectorScrollContent.transform;
        Assert.Equal(24, tList.childCount);
        Assert.Equal("A", tList.GetChild(0).GetComponentInChildren<Tile>().m_TileData.m_Name);
        Assert.Equal("X", tList.GetChild(23).GetComponentInChildren<Tile>().m_TileData.m_Name);
        // Done closes the screen within two frames.
        tScreen.OnDone();
        Host.Run(2);
        Assert.False(ScreenManager.Instance.ScreenExist(EScreen.CheatTileSelector));
        AssertNoException();
    }

    /// <summary>
    /// A single touch with finger id 3 at aPosition. The array stays set for later frames, and the
    /// finger is lifted by assigning an empty array.
    /// </summary>
    static void SetTouch(TouchPhase aPhase, Vector3 aPosition)
    {
        Host.Touches = new[] { new UnityEngine.Touch { fingerId = 3, phase = aPhase, position = new Vector2(aPosition.x, aPosition.y) } };
        Host.Run(1);
    }

    /// <summary>
    /// A finger put on the stick and dragged right flies the free camera to its right until the
    /// finger goes; the panel freezes game time while it is open.
    /// </summary>
    [Fact]
    public void TheFreeCameraOpensFromItsCheatAndMovesFromJoystickInput()
    {
        Boot();
        Run("Free Camera");
        FreeCamCheatsPanel tPanel = UnityEngine.Object.FindObjectOfType<FreeCamCheatsPanel>();
        VirtualJoystick tStick = tPanel.m_LeftJoystick;
        Transform tCamera = tPanel.m_Camera.transform;
        // Opening the panel stops game time.
        Assert.Equal(0f, Time.timeScale);
        Vector3 tPress = tStick.m_Joystick.position;
        SetTouch(TouchPhase.Began, tPress);
        // The stick keeps the finger that began on its knob.
        Assert.Equal(3, tStick.m_FingerIndex);
        // A drag of 75 to the right reads as full deflection, (1, 0).
        SetTouch(TouchPhase.Moved, tPress + new Vector3(75f, 0f, 0f));
        Assert.Equal(new Vector2(1f, 0f), tStick.GetInput());
        Host.Run(29);
        // Both sticks lie under the finger here (no prefab places them apart), so the camera turns
        // as it moves: 30 frames at speed 20 take it some 17 units, at most 20, to its right.
        Assert.InRange(tCamera.position.x, 15f, 20f);
        Assert.True(tCamera.position.z < -5f);

        // With no touch the stick drops the finger (-1), the camera stays where it is over five
        // frames and the knob returns to the stick's centre.
        Host.Touches = new UnityEngine.Touch[0];
        Host.Run(1);
        Assert.Equal(-1, tStick.m_FingerIndex);
        float tX = tCamera.position.x;
        Host.Run(5);
        Assert.Equal(tX, tCamera.position.x);
        Assert.Equal(Vector2.zero, tStick.m_Joystick.anchoredPosition);
        // Running the cheat again closes the panel. The destroyed panel compares equal to null,
        // and time runs at normal speed again.
        Run("Free Camera");
        Assert.True(tPanel == null);
        Assert.Equal(1f, Time.timeScale);
        AssertNoException();
    }

    /// <summary>
    /// The viewer's keys step through the tiles in number order and turn the tile round its four
    /// edges.
    /// </summary>
    [Fact]
    public void TheSlotViewerStartsFromItsSceneNameAndStepsThroughTilesOnKeys()
    {
        // The scene name as first argument starts the slot viewer instead of the game.
        Program.Main(new[] { Program.MEEPLE_SLOT_VIEWER_SCENE, "2" });
        // The tile name text is a private field, read by reflection.
        TMPro.TextMeshProUGUI tName = (TMPro.TextMeshProUGUI)typeof(MeepleSlotViewer).GetField("m_TileNameText", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(MeepleSlotViewer.Instance);
        Assert.Equal("A_0(Clone)", tName.text);
        // Keypad 6 steps forward, from A_0 to B_1.
        Host.PressKey(KeyCode.Keypad6);
        Host.Run(1);
        Assert.Equal("B_1(Clone)", tName.text);
        // Keypad 4 steps back twice: B_1 to A_0, then round to the last tile, X_23.
        for (int i = 0; i < 2; i++)
        {
            Host.PressKey(KeyCode.Keypad4);
            Host.Run(1);
        }
        Assert.Equal("X_23(Clone)", tName.text);
        Tile tTile = MeepleSlotViewer.Instance.TileParent.GetComponentInChildren<Tile>();
        Assert.Equal("X_23(Clone)", tTile.name);
        // One slot object is shown for each slot that takes a follower.
        Assert.Equal(tTile.m_TileData.m_MeepleSlot.Count(s => s.AcceptMeepleType(EMeepleType.Follower)), tTile.GetComponentsInChildren<MeepleSlotObj>().Length);
        // Each R turns the tile a quarter: rotations 1, 2 and 3, then 0 on the fourth press, back
        // where it started.
        for (int i = 1; i <= 4; i++)
        {
            Host.PressKey(KeyCode.R);
            Host.Run(1);
            Assert.Equal((ETileEdge)(i % 4), tTile.m_TileData.Rotation);
        }
        AssertNoException();
    }

    /// <summary>
    /// A child object with a mesh of aVertices vertices and as many UVs, matching the vertex count
    /// as Unity meshes require.
    /// </summary>
    static MeshFilter NewMeshPart(Transform aParent, int aVertices)
    {
        MeshFilter tPart = new GameObject("Part").AddComponent<MeshFilter>();
        tPart.gameObject.AddComponent<MeshRenderer>();
        tPart.transform.SetParent(aParent);
        tPart.mesh.vertices = new Vector3[aVertices];
        tPart.mesh.uv = new Vector2[aVertices];
        return tPart;
    }

    [Fact]
    public void TheDebugComponentsRunToTheirEffects()
    {
        Boot();
        new DebugLogger();
        // At quality level 1 the component deactivates the medium list, leaves the low one active
        // and removes itself, as asserted after the first frame.
        QualitySettings.SetQualityLevel(1);
        DeactivateByQualityLevel tDeactivate = new GameObject("Props").AddComponent<DeactivateByQualityLevel>();
        GameObject tLow = new GameObject("Low");
        GameObject tMedium = new GameObject("Medium");
        tDeactivate.m_DeactivateOnLow.Add(tLow);
        tDeactivate.m_DeactivateOnMedium.Add(tMedium);

        // The benchmark is given one tile object. After 100 frames its container holds five
        // children with no meeple slots left, and the quality level has become 2.
        Benchmarker tBench = new GameObject("Benchmarker").AddComponent<Benchmarker>();
        tBench.m_Objects.Add(TileManager.Instance.CreateTileMaps()[0]._Tiles[0].gameObject);
        tBench.StartCoroutine(tBench.DoBenchmark());

        // The combiner merges its single three-vertex part into its own mesh and disables the
        // part's renderer.
        MeshCombiner tCombiner = new GameObject("Combined").AddComponent<MeshCombiner>();
        MeshFilter tPart = NewMeshPart(null, 3);
        tCombiner.meshFilters = new[] { tPart };
        Host.Run(1);
        Assert.True(tLow.activeSelf && !tMedium.activeSelf && tDeactivate == null);
        Assert.Equal(3, tCombiner.GetComponent<MeshFilter>().mesh.vertexCount);
        Assert.False(tPart.GetComponent<MeshRenderer>().enabled);

        // A frame passes before Combine is called.
        MeshCombinerRuntime tRuntime = new GameObject("Board").AddComponent<MeshCombinerRuntime>();
        Host.Run(1);
        GameObject tTiles = new GameObject("Tiles");
        NewMeshPart(tTiles.transform, 4);
        NewMeshPart(tTiles.transform, 2);
        // The two parts, of 4 and 2 vertices, end as one mesh of 6 under the combiner, and the
        // Tiles object is destroyed.
        tRuntime.Combine(tTiles);
        Host.Run(1);
        Assert.True(tTiles == null);
        Assert.Equal(6, tRuntime.GetComponentInChildren<MeshFilter>().mesh.vertexCount);
        tRuntime.Clear();

        Host.Run(100);
        Assert.Equal(5, tBench.m_Container.childCount);
        Assert.Empty(tBench.m_Container.GetComponentsInChildren<MeepleSlot>(true));
        Assert.Equal(2, QualitySettings.GetQualityLevel());
        AssertNoException();
    }
}
